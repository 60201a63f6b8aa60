using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// Audit entry of a requisition, with its patient.
    /// </summary>
    public class RequisitionAuditEntryDTO : AuditEntryDTO
    {
        public int RequisitionId { get; set; }
        public string RequisitionCode { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
