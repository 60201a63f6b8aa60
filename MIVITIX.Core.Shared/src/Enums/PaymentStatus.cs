namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Status of a payment.
    /// </summary>
    public enum PaymentStatus
    {
        Paid
    }
}
