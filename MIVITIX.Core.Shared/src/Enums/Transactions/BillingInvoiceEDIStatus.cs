namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// EDI status of an invoice.
    /// </summary>
    public enum BillingInvoiceEDIStatus
    {
        Ready,
        Sent
    }
}
