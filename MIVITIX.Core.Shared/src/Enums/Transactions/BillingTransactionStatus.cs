namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Status of a billing transaction.
    /// </summary>
    public enum BillingTransactionStatus
    {
        Cancelled,
        Hold,
        Open
    }
}
