using Newtonsoft.Json;
using MIVITIX.LIS.System.Core.Profiles;
using MIVITIX.LIS.System.Providers.Enums;

namespace MIVITIX.LIS.System.Configurations
{
    /// <summary>
    /// Represents a profile configuration.
    /// </summary>
    public class ProfileConfiguration
    {
        #region Fields
        /// <summary>
        /// The profile is serialized together with its account entry.
        /// </summary>
        private Profile profile;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the profile.
        /// </summary>
        public Profile Profile
        {
            get { return this.profile; }
            set { this.profile = value; }
        }

        /// <summary>
        /// Initialize a new instance of <see cref="ProfileConfiguration"/> class
        /// </summary>
        public ProfileConfiguration()
        {
        }
        #endregion
    }
}
