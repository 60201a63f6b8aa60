namespace MIVITIX.Core.Shared.Enums.Transactions.Payments
{
    /// <summary>
    /// Status of an online payment.
    /// </summary>
    public enum BillingOnlinePaymentStatus
    {
        Pending
    }
}
