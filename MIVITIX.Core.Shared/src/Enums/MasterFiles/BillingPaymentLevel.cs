namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Payment level of a bill type.
    /// </summary>
    public enum BillingPaymentLevel
    {
    }
}
