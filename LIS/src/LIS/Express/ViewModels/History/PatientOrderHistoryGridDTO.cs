/*
 * Holds one row of a patient's order history grid. The row carries order and billing status, the
 * test and physician names as single strings, and links to the patient, a related entry and the
 * requisition.
 */
using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.History
{
    public class PatientOrderHistoryGridDTO : LISDTO
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }
        public string TestNames { get; set; }
        public string OrderPhysicians { get; set; }
        /// <summary>
        /// Null when the order has no collection date.
        /// </summary>
        public DateTime? CollectionDate { get; set; }
        public OrderStatus Status { get; set; }
        public int PatientId { get; set; }
        /// <summary>
        /// Nullable, so a row can have no related entry.
        /// </summary>
        public int? RelatedEntryId { get; set; }
        public string RequisitionCode { get; set; }
    }
}
