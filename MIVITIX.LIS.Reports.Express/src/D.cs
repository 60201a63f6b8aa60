namespace MIVITIX.LIS.Reports.Express
{
    /// <summary>
    /// Hidden string table keyed by name (ToxicologyNormalResultRegion reads the physician-identifier format from it).
    /// Its data is not in the first commit, so every entry reads as an empty string, as
    /// 015's blank StringPool placeholder does for the offset-keyed tables.
    /// </summary>
    internal static class D
    {
        internal static string lm(string key) => string.Empty;
    }
}
