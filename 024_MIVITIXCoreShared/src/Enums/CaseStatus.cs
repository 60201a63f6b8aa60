namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Open is 0, which is also the default for an unset field.
    /// </summary>
    public enum CaseStatus
    {
        Open,
        Closed
    }
}
