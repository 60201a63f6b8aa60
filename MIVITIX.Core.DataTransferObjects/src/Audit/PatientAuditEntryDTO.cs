using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Audit entry of a patient.
    /// </summary>
    public class PatientAuditEntryDTO : AuditEntryDTO
    {
        public int PatientId { get; set; }
        public string Code { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
