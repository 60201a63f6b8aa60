using MIVITIX.LIS.System.Configurations;

namespace MIVITIX.LIS.System.Providers.Enums
{
    /// <summary>
    /// Represents an enumeration with registry entries in <see cref="ProfileConfiguration"/>
    /// </summary>
    internal enum ProfileRegistryEntry
    {
        /// <summary>
        /// Represents a value that indicate the profile. Maps <see cref="ProfileConfiguration.Profile"/>
        /// </summary>
        Profile,
        /// <summary>
        /// Represents a value that indicate the metadata tables.
        /// </summary>
        MetadataTable,
        /// <summary>
        /// Represents a value that indicate if last profile verification.
        /// </summary>
        LastVerificationDate,
    }
}
