namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Default category of a report.
    /// </summary>
    public enum ReportDefaultCategory
    {
        Activity,
        Epidemiology,
        Invoice,
        Results,
        Ungrouped
    }
}
