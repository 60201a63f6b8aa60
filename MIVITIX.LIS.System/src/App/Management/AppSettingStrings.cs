namespace App.Management
{
    /// <summary>
    /// Hidden application settings of this part, read through 015's StringPool. Their
    /// offsets and values are not in the first commit; each setting reads its own entry of the blank placeholder,
    /// so each reads as an empty string.
    /// </summary>
    internal static class AppSettingStrings
    {
        internal static string DefaultServiceUrl => EmbeddedResources.StringPool.GetString(0);

        internal static string ApplicationFolder => EmbeddedResources.StringPool.GetString(1);

        internal static string ApplicationName => EmbeddedResources.StringPool.GetString(2);

        internal static string ConfigPath => EmbeddedResources.StringPool.GetString(3);
    }
}
