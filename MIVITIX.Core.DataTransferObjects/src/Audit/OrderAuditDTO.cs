/*
 * Summarizes an order for audit views: its code and order date, an optional collection date, and
 * the patient's id, name and optional birth date.
 */
#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class OrderAuditDTO : LISDTO
    {
        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
