using MIVITIX.LIS.System.Configurations;

namespace MIVITIX.LIS.System.Providers.Enums
{
    /// <summary>
    /// Represents an enumeration with account registry entries.
    /// </summary>
    internal enum AccountRegistryEntry
    {
        /// <summary>
        /// Represents if remember credentials. Maps <see cref="AccountConfiguration.RememberCredentials"/>
        /// </summary>
        RememberCredentials,
        /// <summary>
        /// Represents la last signed username encrypted. Maps <see cref="AccountConfiguration.LastSignedUsername"/>
        /// </summary>
        LastSignedUsername,
        /// <summary>
        /// Represents la last signed password  encrypted.
        /// </summary>
        LastSignedPassword,
        /// <summary>
        /// Represents installation service username encrypted.
        /// </summary>
        InstallServiceUsername,

        /// <summary>
        /// Represents installation service password encrypted.
        /// </summary>
        InstallServicePassword,
        /// <summary>
        /// Represents last used profile identifier encrypted.
        /// </summary>
        LastUsedProfileId
    }
}
