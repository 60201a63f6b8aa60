namespace App.Billing
{
    /// <summary>
    /// Hidden string table: GetResource takes an offset into 015's StringPool. Its
    /// data is not in the first commit; the pool is a blank placeholder, so every entry reads as an empty string.
    /// </summary>
    internal static class ResourceExtensions
    {
        internal static string GetResource(int offset) => global::EmbeddedResources.StringPool.GetString(offset);
    }
}
