namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Whether an invoice has been sent.
    /// </summary>
    public enum BillingSendingStatus
    {
        NA,
        NotSent,
        Pending,
        PendingGeneration,
        Ready,
        Sent,
        SentToOasisBilling,
        Unknown,
        Unsent
    }
}
