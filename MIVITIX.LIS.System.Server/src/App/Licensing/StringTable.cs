namespace App.Licensing
{
    /// <summary>
    /// Hidden string table of this part: an offset into 015's StringPool. Its data is
    /// not in the first commit; the pool is a blank placeholder, so every entry reads as an empty string.
    /// </summary>
    internal static class StringTable
    {
        internal static string DecodeString(int offset) => EmbeddedResources.StringPool.GetString(offset);
    }
}
