using MIVITIX.LIS.System.Configurations;

namespace MIVITIX.LIS.System.Providers.Enums
{
    /// <summary>
    /// Represents an enumeration with registry entries in <see cref="LicenseConfiguration"/>
    /// </summary>
    internal enum LicenseRegistryEntry
    {
        /// <summary>
        /// Represents a value that explain if current application has licensed. Maps <see cref="LicenseConfiguration.License"/> 
        /// </summary>
        License,
        /// <summary>
        /// Represents a value that indicate if last application licence validation. Maps <see cref="LicenseConfiguration.LastVerificationDate"/>
        /// </summary>
        LastVerificationDate,
    }
}
