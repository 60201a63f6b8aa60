/*
 * Holds one row of a patient's order history. Tests and physicians are already flattened into
 * single strings, alongside an optional related entry id and requisition code. Every value is set
 * by the caller.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History
{
    public class PatientOrderHistoryDTO : LISDTO
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }
        public string TestNames { get; set; }
        public string OrderPhysicians { get; set; }
        public DateTime? CollectionDate { get; set; }
        public OrderStatus Status { get; set; }
        public int patientId { get; set; }
        public int? RelatedEntryId { get; set; }
        public string RequisitionCode { get; set; }
    }
}
