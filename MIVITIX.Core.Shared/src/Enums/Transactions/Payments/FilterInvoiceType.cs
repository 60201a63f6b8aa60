namespace MIVITIX.Core.Shared.Enums.Transactions.Payments
{
    /// <summary>
    /// Filter applied to invoice lists.
    /// </summary>
    public enum FilterInvoiceType
    {
        All,
        AllInvoice,
        ClosedAccount,
        Invoiced,
        Office,
        OnlyInvoice,
        OnlyReceivables,
        Patient,
        Pending,
        UnassignedResult
    }
}
