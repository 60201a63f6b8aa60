using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.System.Configurations
{
    /// <summary>
    /// Represents an account configuration.
    /// </summary>
    public class AccountConfiguration
    {
        #region Constants
        /// <summary>
        /// System user.
        /// </summary>
        public const string SystemUser = "System";
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// Gets or sets the account provider id.
        /// </summary>
        public Guid AccountProviderId { get; set; }

        /// <summary>
        /// Get or sets the last used profile id.
        /// </summary>
        public Guid LastUsedProfileId { get; set; }

        /// <summary>
        /// Gets or sets if last sign username.
        /// </summary>
        public string LastSignedUsername { get;  set; }


        /// <summary>
        /// Gets or sets if remember credentials.
        /// </summary>
        public bool RememberCredentials { get; set; }


        /// <summary>
        /// Gets or sets licenses.
        /// </summary>
        public Dictionary<Guid, LicenseConfiguration> Licenses { get; set; }


        /// <summary>
        /// Gets or sets profiles.
        /// </summary>
        public Dictionary<Guid, ProfileConfiguration> Profiles { get; set; }


        /// <summary>
        /// Initialize a new instance of <see cref="AccountConfiguration"/> class.
        /// </summary>
        public AccountConfiguration()
        {
            // Created here so new accounts start with empty collections; JSON holding null for
            // these replaces them with null.
            this.Profiles = new Dictionary<Guid, ProfileConfiguration>();
            this.Licenses = new Dictionary<Guid, LicenseConfiguration>();
        }
        #endregion
    }
}
