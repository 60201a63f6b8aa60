namespace Aoe
{
    /// <summary>
    /// Hidden string table of this part: an offset into 015's StringPool, read under the
    /// four names its callers use. Its data is not in the first commit; the pool is a blank placeholder, so every entry
    /// reads as an empty string.
    /// </summary>
    internal static class StringLookup
    {
        internal static string Get(int offset) => EmbeddedResources.StringPool.GetString(offset);

        internal static string GetString(int offset) => Get(offset);

        internal static string LookupString(int offset) => Get(offset);

        internal static string c1beb605988bdf374c10e177a7f260637(int offset) => Get(offset);
    }
}
