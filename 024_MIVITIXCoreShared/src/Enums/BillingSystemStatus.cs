namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// The explicit values keep stored data stable.
    /// </summary>
    public enum BillingSystemStatus
    {
        Auto = 0,
        Manual = 1
    }
}
