using App.Management;
using MIVITIX.LIS.System.Providers.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.System.Configurations
{
    /// <summary>
    /// Represents the application configurtion.
    /// </summary>
    public class LISConfiguration
    {
        #region Fields
        /// <summary>
        /// Chooses which entry GetAccount reads: the shared one or the current user's.
        /// </summary>
        private bool installScopePerMachine;
        private string serviceUrl;
        /// <summary>
        /// Keyed by user name, or by the shared name for machine installs, so each key holds at
        /// most one account.
        /// </summary>
        private Dictionary<string, AccountConfiguration> accounts;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets if image for current installation application is <c>true</c> if 
        /// machine installation; otherwise <c>false</c> if is a local installation
        /// </summary>
        public bool InstallScopePerMachine
        {
            get { return this.installScopePerMachine; }
            set { this.installScopePerMachine = value; }
        }

        /// <summary>
        /// Gets or sets the url of web services
        /// </summary>
        public string ServiceUrl
        {
            get { return this.serviceUrl; }
            set { this.serviceUrl = value; }
        }

        /// <summary>
        /// Gets or sets associated accounts.
        /// </summary>
        public Dictionary<string, AccountConfiguration> Accounts
        {
            get { return this.accounts; }
            set { this.accounts = value; }
        }

        /// <summary>
        /// Initialize a new instance of <see cref="LISConfiguration"/> class.
        /// </summary>
        public LISConfiguration()
        {
            // Never null after construction, but JSON holding null for accounts would make it
            // null.
            this.Accounts = new Dictionary<string, AccountConfiguration>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the account.
        /// </summary>
        /// <returns>Return the account.</returns>
        public AccountConfiguration GetAccount()
        {
            // The user name comes from the running process, so two users see different accounts on
            // a per-user install.
            string account = this.InstallScopePerMachine ?
                EncodedStringTable.DecodeString(1697) :
                Environment.UserName;
            if (!this.Accounts.ContainsKey(account))
            {
                // The blank account is not added to Accounts, so changes to it are lost unless the
                // caller stores it.
                return new AccountConfiguration();
            }
            return this.Accounts[account];
        }
        #endregion
    }
}
