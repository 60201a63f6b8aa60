/*
 * Links an order to a medication, carrying the medication's code, name and confirmatory test ids
 * next to the link's own confirm and active flags. The entity constructor flattens
 * M2MMedicationOrder and its Medication, and it sets neither Patients nor the display fields
 * declared below it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Common.Medications;

[Serializable]
public class OrderMedicationDTO : LISDTO
{
    public int OrderId { get; set; }
    public int MedicationId { get; set; }
    public bool Confirm { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public IList<int> ConfirmatoryTestIds { get; set; }
    public IList<int> Patients { get; set; }
    
    public OrderMedicationDTO()
    {
    }

    public OrderMedicationDTO(Domain.Data.Entities.Common.Medications.M2MMedicationOrder e)
    {
        Id = e.Id;
        OrderId = e.OrderId;
        // e.Medication may not be loaded, so these lines read it null-safely.
        Code = e.Medication?.Code;
        Name = e.Medication?.Name;
        MedicationId = e.MedicationId;
        Confirm = e.Confirm;
        Active = e.Active;
        // ConfirmatoryTestIds stays null unless both Medication and its ConfirmatoryTests are
        // present. Otherwise ToList copies the ids into a new list at construction time, so an
        // empty test collection yields an empty list.
        if (e.Medication != null && e.Medication.ConfirmatoryTests != null)
        {
            ConfirmatoryTestIds = e.Medication.ConfirmatoryTests.Select(x => x.Id).ToList();
        }
    }

    // Read by the desktop screens (010); nothing in this model fills them yet.
    public DateTime? CollectedAt { get; set; }
    public string Dilution { get; set; }
    public string MedFromAnswer { get; set; }
    public string Medication { get; set; }
    public string Note { get; set; }
    public string NoteInResult { get; set; }
    public int Quantity { get; set; }
    public string ResultDesc { get; set; }
    public int ResultId { get; set; }
    public string ResultNote { get; set; }
    public string Site { get; set; }
    public int SiteTypeId { get; set; }
}
