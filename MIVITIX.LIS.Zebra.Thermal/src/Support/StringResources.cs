namespace Support
{
    /// <summary>
    /// Hidden string table of this part: an offset into 015's StringPool. Its data is
    /// not in the first commit; the pool is a blank placeholder, so every entry reads as an empty string.
    /// </summary>
    internal static class StringResources
    {
        internal static string ReadPackedString(int offset) => EmbeddedResources.StringPool.GetString(offset);
    }
}
