namespace App.Billing
{
    /// <summary>
    /// Hidden string table of this part: GetString2 takes a byte offset into 015's
    /// StringPool. Its data is not in the first commit; the pool is a blank placeholder, so every entry reads as an
    /// empty string.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string GetString2(int offset) => global::EmbeddedResources.StringPool.GetString(offset);
    }
}
