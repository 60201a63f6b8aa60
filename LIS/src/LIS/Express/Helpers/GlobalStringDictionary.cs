namespace LIS.Express.Helpers
{
    /// <summary>
    /// Hidden string table: GetGlobalString takes an offset into 015's StringPool.
    /// Its data is not in the first commit; the pool is a blank placeholder, so every entry reads as an empty string.
    /// </summary>
    internal static class GlobalStringDictionary
    {
        internal static string GetGlobalString(int offset) => global::EmbeddedResources.StringPool.GetString(offset);
    }
}
