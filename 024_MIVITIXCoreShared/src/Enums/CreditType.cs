namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Refundable is 0, the default for an unset field.
    /// </summary>
    public enum CreditType
    {
        Refundable,
        NonRefundable,
        Used
    }
}
