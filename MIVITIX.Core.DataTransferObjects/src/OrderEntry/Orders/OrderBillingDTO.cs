/*
 * Pairs an order's billing type with its prior authorization text for serialized transfer.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    [Serializable]
    public class OrderBillingDTO
    {
        public BillingType BillingType { get; set; }
        public string PriorAuthorization { get; set; }
    }
}
