namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Values run from Pending (0) to Final (3) in the order listed.
    /// </summary>
    public enum OrderCategoryStatus
    {
        Pending,
        Preliminary,
        Canceled,
        Final
    }
}
