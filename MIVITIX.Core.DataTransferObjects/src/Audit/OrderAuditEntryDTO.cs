/*
 * Extends the audit entry with the order's id and code and the patient's id, name and optional
 * birth date.
 */
#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class OrderAuditEntryDTO : AuditEntryDTO
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
