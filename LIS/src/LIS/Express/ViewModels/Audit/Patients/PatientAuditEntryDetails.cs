/*
 * Patient audit detail view model that adds patient identity fields to the inherited audit entry
 * details, with a non-nullable BirthDate.
 */
using System;

namespace LIS.Express.ViewModels.Audit.Patients
{
    public class PatientAuditEntryDetails : AuditEntryDetails
    {
        public PatientAuditEntryDetails() : base() { }

        public int PatientId { get; set; }

        public String FirstName { get; set; }

        public String LastName { get; set; }

        public DateTime BirthDate { get; set; }


    }
}
