/*
 * Holds one patient's personal, contact and location fields, with nested address and physician
 * objects and collections of insurances, diagnoses and guarantor contacts.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Billing.HL7.Model
{
    public class PatientModel
    {
        public string Firstname { get; set; }

        public string Lastname { get; set; }

        public string Sex { get; set; }

        /// <summary>
        /// Nullable, so a patient may have no birthdate.
        /// </summary>
        public DateTime? Birthdate { get; set; }

        public string Code { get; set; }

        public string MedicalRecordId { get; set; }

        public AddressModel Address { get; set; }

        public string SsnNumber { get; set; }

        public string PhoneNumber { get; set; }

        public string Unit { get; set; }

        public string Room { get; set; }

        public string Bed { get; set; }

        /// <summary>
        /// A plain int, so an unset Id reads as zero.
        /// </summary>
        public int Id { get; set; }

        public PhysicianModel Physician { get; set; }

        /// <summary>
        /// These collections stay null until assigned.
        /// </summary>
        public IEnumerable<InsuranceModel> Insurances { get; set; }

        public IEnumerable<DiagnosisModel> Diagnose { get; set; }

        public IEnumerable<ContactModel> Guarantors { get; set; }
    }
}
