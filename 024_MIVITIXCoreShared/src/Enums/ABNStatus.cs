namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// The numeric values are explicit, so they stay stable if they are stored.
    /// </summary>
    public enum ABNStatus
    {
        None = 0,
        Unsent = 1,
        Sent = 2,
        Signed = 3
    }
}
