/*
 * Patient audit grid row that extends the inherited audit grid entry with patient identity columns
 * and Entry text; BirthDate is nullable here, unlike in the detail model.
 */
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Attributes;
using System;

namespace LIS.Express.ViewModels.Audit.Patients
{
    public class PatientAuditEntryGrid : AuditEntryGrid
    {
        public PatientAuditEntryGrid() : base() { }

        public int PatientId { get; set; }

        public String Code { get; set; }

        public String FirstName { get; set; }

        public String LastName { get; set; }

        public DateTime? BirthDate { get; set; }

        public String Entry { get; set; }
    }
}
