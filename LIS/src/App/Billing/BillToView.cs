namespace App.Billing
{
    /// <summary>
    /// The bill-to of an order in the billing orders list (BillingOrdersForm's SelectBillTo).
    /// </summary>
    internal sealed class BillToView<TBillTo>
    {
        public BillToView(TBillTo orderBillTo)
        {
            OrderBillTo = orderBillTo;
        }

        public TBillTo OrderBillTo { get; }
    }
}
