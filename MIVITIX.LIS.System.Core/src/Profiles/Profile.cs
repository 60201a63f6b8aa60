using System;
using System.Collections.Generic;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Profiles.Drive;
using MIVITIX.LIS.System.Core.Profiles.Integrations;
using MIVITIX.LIS.System.Core.Profiles.Sql;
using MIVITIX.LIS.System.Core.Profiles.SSH;

namespace MIVITIX.LIS.System.Core.Profiles
{
    /// <summary>
    /// Holds one profile's settings together with its signature. Properties are plain
    /// auto-properties, so nothing here checks that the signature matches the content or that the
    /// nested configurations are set; any of them may be null.
    /// </summary>
    public class Profile
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the identifier of the <see cref="Profile" />.
        /// </summary>
        /// <value>
        ///     The profile identifier is a GUID.
        /// </value>
        public Guid Identifier { get; set; }

        /// <summary>
        ///     Gets or sets the name of the <see cref="Profile" />.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the license identifier of the <see cref="Profile" />.
        /// </summary>
        /// <value>
        ///     The license identifier is a GUID.
        /// </value>
        public Guid LicenseIdentifier { get; set; }

        /// <summary>
        ///     Gets or sets the SQL configuration.
        /// </summary>
        public ProfileSqlConfiguration SqlConfiguration { get; set; }

        /// <summary>
        ///     Gets or sets the SSH configuration.
        /// </summary>
        public ProfileSshConfiguration SshConfiguration { get; set; }

        /// <summary>
        ///     Gets or sets the drive configuration.
        /// </summary>
        public ProfileDriveConfiguration DriveConfiguration { get; set; }

        /// <summary>
        ///     Gets or sets the integrations.
        /// </summary>
        public IEnumerable<ProfileIntegration> Integrations { get; set; }

        /// <summary>
        ///     Gets or sets the signature of the <see cref="Profile" />.
        /// </summary>
        public byte[] Signature { get; set; }

        #endregion
    }
}
