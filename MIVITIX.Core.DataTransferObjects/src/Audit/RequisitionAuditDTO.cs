using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    /// <summary>
    /// A requisition as the audit lists it, with its patient.
    /// </summary>
    public class RequisitionAuditDTO : LISDTO
    {
        public string RequisitionCode { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
