namespace MIVITIX.LIS.System.Providers.Enums
{
    /// <summary>
    /// Represents an enumeration with service configuraiton registry entries.
    /// </summary>
    internal enum ServiceConfigurationRegistryEntry
    {
        /// <summary>
        /// Represents the configuration.
        /// </summary>
        Configuration,
    }
}
