using MIVITIX.LIS.System.Core.Licenses;
using System;

namespace MIVITIX.LIS.System.Configurations
{
    /// <summary>
    /// Represents a license configuration.
    /// </summary>
    public class LicenseConfiguration
    {
        #region Fields
        /// <summary>
        /// Null means the licence has never been checked.
        /// </summary>
        private DateTime? lastVerificationDate;
        /// <summary>
        /// Stored inside the encrypted configuration along with the rest of the account.
        /// </summary>
        private License license;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets last validation date.
        /// </summary>
        public DateTime? LastVerificationDate
        {
            get { return this.lastVerificationDate; }
            set { this.lastVerificationDate = value; }
        }

        /// <summary>
        /// Gets or sets the license.
        /// </summary>
        public License License
        {
            get { return this.license; }
            set { this.license = value; }
        }

        /// <summary>
        /// Initialize a new instance of <see cref="LicenseConfiguration"/> class.
        /// </summary>
        public LicenseConfiguration()
        {
        }
        #endregion
    }
}
