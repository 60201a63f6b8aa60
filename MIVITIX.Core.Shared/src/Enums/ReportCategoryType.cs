namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Category a report belongs to.
    /// </summary>
    public enum ReportCategoryType
    {
        Result
    }
}
