using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Audit entry of a standing order, with its test and patient.
    /// </summary>
    public class StandingOrderAuditEntryDTO : AuditEntryDTO
    {
        public int StandingOrderId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
