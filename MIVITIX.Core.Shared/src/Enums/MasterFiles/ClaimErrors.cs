namespace MIVITIX.Core.Shared.Enums.MasterFiles
{
    /// <summary>
    /// Errors found in a claim.
    /// </summary>
    public enum ClaimErrors
    {
        Error,
        Warning
    }
}
