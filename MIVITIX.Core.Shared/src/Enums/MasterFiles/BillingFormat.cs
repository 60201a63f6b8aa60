namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Format a bill is sent in.
    /// </summary>
    public enum BillingFormat
    {
        Paper
    }
}
