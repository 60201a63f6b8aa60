/*
 * Links a requisition to a medication, mirroring OrderMedicationDTO but keyed by RequisitionId and
 * without a Patients list. The entity constructor flattens M2MMedicationRequisition together with
 * its Medication's code, name and confirmatory test ids. It does not set the long tail of display
 * properties declared below it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Common.Medications;

[Serializable]
public class RequisitionMedicationDTO : LISDTO
{
    public int RequisitionId { get; set; }
    public int MedicationId { get; set; }
    public bool Confirm { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public IList<int> ConfirmatoryTestIds { get; set; }

    public RequisitionMedicationDTO()
    {
    }

    /// <summary>
    /// Reads only scalar fields from e, plus e.Medication when it is present, so no other
    /// navigation property of the link has to be loaded.
    /// </summary>
    public RequisitionMedicationDTO(Domain.Data.Entities.Common.Medications.M2MMedicationRequisition e)
    {
        RequisitionId = e.RequisitionId;
        MedicationId = e.MedicationId;
        Confirm = e.Confirm;
        // Code and Name stay null when e.Medication is not loaded.
        Code = e.Medication?.Code;
        Name = e.Medication?.Name;
        Active = e.Active;
        Id = e.Id;
        // ConfirmatoryTestIds is left null when either the medication or its test collection is
        // absent. Otherwise ToList builds a fresh list of ids, so an empty collection gives an
        // empty list rather than null.
        if (e.Medication != null && e.Medication.ConfirmatoryTests != null)
        {
            ConfirmatoryTestIds = e.Medication.ConfirmatoryTests.Select(x => x.Id).ToList();
        }
    }

    // Read by the desktop screens (010); nothing in this model fills them yet.
    public DateTime? CollectedAt { get; set; }
    public string Dilution { get; set; }
    public string Instructions { get; set; }
    public string MedFromAnswer { get; set; }
    public string Medication { get; set; }
    public string Note { get; set; }
    public string NoteInResult { get; set; }
    public int PerformingLabId { get; set; }
    public bool PrintMedicationInvoiceLabel { get; set; }
    public bool PrintMedicationPatientLabel { get; set; }
    public int Quantity { get; set; }
    public int RequisitionMedicationId { get; set; }
    public int RequisitionTestId { get; set; }
    public int RequisitionTestOrderId { get; set; }
    public string ResultDesc { get; set; }
    public int ResultId { get; set; }
    public string ResultNote { get; set; }
    public string Site { get; set; }
    public int SiteTypeId { get; set; }
    public int TestId { get; set; }
    public string TestOrderPt { get; set; }
}
