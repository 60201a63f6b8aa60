namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Kind of a billing transaction.
    /// </summary>
    public enum TransactionType
    {
        Adjusment,
        Adjustment,
        BillingPayment,
        ClientData,
        CollectorOrder,
        Credit,
        Credits,
        Invoice,
        InvoiceAdjustment,
        InvoiceOrder,
        InvoicePayment,
        InvoicePerDiem,
        InvoicePermanentAdjustment,
        InvoicePrincipal,
        InvoiceSnapshot,
        Order,
        Payment,
        PaymentCredit,
        Payments,
        Refund,
        Sales,
        STAT
    }
}
