/*
 * Holds the inputs of one billing job: the orders and requisitions it covers, who is billed, the
 * update mode, optional bill type and payer ids, comments and an order-removal flag.
 */
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    class BillingRequest
    {
        public int[] OrderIds { get; set; }

        public int[] RequisitionIds { get; set; }

        /// <summary>
        /// The one requisition a per-requisition billing job works on.
        /// </summary>
        public int RequisitionId { get; set; }

        public BillingType BillTo { get; set; }

        public BillingUpdateMode BillingModeSelected { get; set; }

        public int? BillTypeId { get; set; }

        public int? PayerId { get; set; }

        public string Comments { get; set; }

        public bool RemoveOrders { get; set; }
    }
}
