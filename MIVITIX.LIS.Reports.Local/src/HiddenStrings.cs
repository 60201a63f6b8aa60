namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// The hidden string table the builders read by offset (LaboratoryResultsPreview2,
    /// MissingInformationRequiredResultReportBuilder): read through 015's StringPool,
    /// whose table is a blank placeholder, as 003's StringLookup does.
    /// </summary>
    internal static class HiddenStrings
    {
        internal static string ToSpanish(this int offset) => EmbeddedResources.StringPool.GetString(offset);

        internal static string ToSpanish(this string offset) => ToSpanish(int.Parse(offset));
    }
}
