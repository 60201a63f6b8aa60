/*
 * Carries one order's data as settable properties: plain fields, nested client, patient and
 * document objects, and collections of diagnoses, billable items, medications and documents.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Billing.HL7.Model
{
    public class OrderModel
    {

        public int Id { get; set; }

        public string Code { get; set; }

        public DateTime? CollectionDate { get; set; }

        /// <summary>
        /// Not nullable, unlike the collection and injury dates, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime OrderDate { get; set; }

        public DateTime? DateOfInjury { get; set; }

        public string AdvancedBeneficiaryCode { get; set; }

        public string BillingStatus { get; set; }

        public DocumentModel AdvancedBeneficiaryCodeDocument { get; set; }

        public ClientModel Client { get; set; }

        public PatientModel Patient { get; set; }

        /// <summary>
        /// These collections start as null, not empty, until assigned.
        /// </summary>
        public IEnumerable<DiagnosisModel> Diagnose { get; set; }

        public IEnumerable<BilleableItem> BilleableItems { get; set; }

        public IEnumerable<MedicationModel> Medications { get; set; }

        public IEnumerable<DocumentModel> Documents { get; set; }

    }
}
