namespace LIS.Express.ViewModels.Audit.Orders
{
    using System;
    using MIVITIX.Core.DataTransferObjects;

    /// <summary>
    /// Detail view of an audited order, filled from OrderAuditDTO by matching property names
    /// (OrderAuditDetailsProfile).
    /// </summary>
    public class OrderAuditDetails : LISDTO
    {
        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        /// <summary>
        /// Nullable, so an order with no collection date maps as null.
        /// </summary>
        public DateTime? CollectionDate { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
