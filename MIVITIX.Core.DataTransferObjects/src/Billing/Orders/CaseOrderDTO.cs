namespace MIVITIX.Core.DataTransferObjects.Billing.Orders
{
    /// <summary>
    /// Links an order to its case code.
    /// </summary>
    public class CaseOrderDTO : LISDTO
    {
        public int OrderId { get; set; }

        public string CaseCode { get; set; }

        public bool HoldBilling { get; set; }

        public string OrderCode { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public bool AdvancedBillingHoldInsurance { get; set; }
        public int CaseOrderNumber { get; set; }
    }
}
