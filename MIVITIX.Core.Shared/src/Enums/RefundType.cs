namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// What a refund gives back.
    /// </summary>
    public enum RefundType
    {
        Credit = 0,
        CreditRefund = Credit,
        Payment = 1,
        PaymentRefund = Payment
    }
}
