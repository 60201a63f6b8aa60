using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// A standing order as the audit lists it, with its test and patient.
    /// </summary>
    public class StandingOrderAuditDTO : LISDTO
    {
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
