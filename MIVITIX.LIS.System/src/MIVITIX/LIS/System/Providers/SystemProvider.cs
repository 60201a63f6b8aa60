using App.Management;
using MIVITIX.LIS.Cryptography.Providers;
using MIVITIX.LIS.Cryptography.Providers.RSA;
using MIVITIX.LIS.System.Configurations;
using System;
using System.Security.Principal;

namespace MIVITIX.LIS.System.Providers
{
    /// <summary>
    /// Provider to manager installation agent services.
    /// </summary>
    public class SystemProvider : SecureRegistryProvider
    {
        #region Fields

        /// <summary>
        /// Lazily created singleton; the null check is not locked, so two threads racing on first
        /// use may each build an instance.
        /// </summary>
        private static SystemProvider instance;

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that callers must use Instance.
        /// </summary>
        private SystemProvider() { }

        #endregion

        #region Properties

        /// <summary>
        /// Get signleton instance.
        /// </summary>
        public static SystemProvider Instance =>
            instance ?? (instance = new SystemProvider());

        #endregion

        #region Methods

        /// <summary>
        /// Ensures the required parameters for the program.
        /// </summary>
        public void EnsureParameters()
        {
            // Ensure RSA key to decrypt Rijndael key to decrypt configuration.
            string key = GetKeyContainerName();

            // Checked before any key creation, so no container is made under a missing name.
            if (key == null)
            {
                // Without a name no RSA key can be looked up or created.
                throw new InvalidOperationException();
            }

            RSAProviderService providerService = new RSAProviderService();

            if (!providerService.ExistKey(key))
            {
                // A new RSA key cannot unwrap a key stored under an earlier one, so the store is
                // reset below.
                RsaXmlKey rsaXmlKey = providerService.CreateXmlKey(key, 2048);

                if (rsaXmlKey == null)
                {
                    throw new InvalidOperationException();
                }

                // Clears the old wrapped key and configuration, which are unreadable under the new
                // RSA key, so fresh ones are generated.
                FileConfigurationProvider.Instance.Reset();
            }

            // Ensure service url parameter.
            LISConfiguration configuration = this.Configuration;
            // A missing or empty address replaces the whole configuration, dropping any accounts
            // along with it.
            if (String.IsNullOrEmpty(configuration?.ServiceUrl))
            {
                configuration = new LISConfiguration();
                configuration.ServiceUrl = AppSettingStrings.DefaultServiceUrl;
                this.Save(configuration);
            }
        }

        /// <summary>
        /// Put application in safe mode.
        /// </summary>
        /// <param name="isLocalMachineInstallation">Indicate if is a local machine installation.</param>
        public virtual void EnterSafeMode(bool isLocalMachineInstallation)
        {
            // Reading the configuration first means existing accounts are kept unless cleared
            // below.
            LISConfiguration configuration = this.Configuration;
            configuration.InstallScopePerMachine = isLocalMachineInstallation;
            // A machine-wide install keeps no per-user accounts; a per-user install removes only
            // this user's entry and the shared entry.
            if (isLocalMachineInstallation)
            { configuration.Accounts.Clear(); }
            else
            {
                // Remove does nothing when the key is absent, so calling this twice is harmless.
                configuration.Accounts.Remove(Environment.UserName);
                configuration.Accounts.Remove(EncodedStringTable.DecodeString(1697));
            }

            this.Save(configuration);
        }

        /// <summary>
        /// Gets the account provider id.
        /// </summary>
        /// <returns>Returns the account provider id.</returns>
        public Guid? GetAccountProviderId()
        {
            // This property never yields null when the store is empty, so the null check guards
            // only a JSON literal null.
            var configuration = this.Configuration;
            if (configuration == null) 
                return null;

            // GetAccount returns a blank account instead of null, so an unknown user gets
            // Guid.Empty here, not null.
            AccountConfiguration account = configuration.GetAccount();
            if (account == null)
            {
                return null;
            }

            return account.AccountProviderId;
        }

        /// <summary>
        /// Gets the url of sigle sign on service.
        /// </summary>
        /// <returns>Returns <see cref="string"/> with url.</returns>
        public string GetServiceUrl()
        {
            // Each read of Configuration decrypts again, so this branch reads the store twice.
            if (String.IsNullOrEmpty(this.Configuration.ServiceUrl))
            {
                return AppSettingStrings.DefaultServiceUrl;
            }
            else
            { return this.Configuration.ServiceUrl; }
        }

        /// <summary>
        /// Indicate if current application is installed per machine, this is, by administrator.
        /// </summary>
        /// <returns><c>true</c> if machine installation; otherwise false.</returns>
        public bool IsInstalledPerMachine() => this.Configuration?.InstallScopePerMachine ?? false;

        /// <summary>
        /// Set the account provider id.
        /// </summary>
        /// <param name="accountId">The account identifier.</param>
        /// <param name="isPerMachineInstallation">Indicates if current installation is per machine.</param>
        public void SetAccountProviderId(Guid accountId, bool isPerMachineInstallation)
        {
            // An empty Guid is rejected, since a blank account from GetAccount reports that same
            // value.
            if (accountId == Guid.Empty)
            {
                throw new ArgumentException();
            }

            // Reset configurations.
            LISConfiguration configuration = this.Configuration;
            // Switching to machine scope clears every account; in user scope only the shared entry
            // goes, and other users' entries stay.
            configuration.InstallScopePerMachine = isPerMachineInstallation;
            if (isPerMachineInstallation)
            { configuration.Accounts.Clear(); }
            else
            { configuration.Accounts.Remove(EncodedStringTable.DecodeString(1697)); }

            /*
             * Add the account.
             */
            string username = isPerMachineInstallation ? EncodedStringTable.DecodeString(1697) : Environment.UserName; 
            // The indexer replaces any earlier entry for the same name, and that entry's licences
            // and profiles are lost.
            configuration.Accounts[username] =
                new AccountConfiguration()
                {
                    AccountProviderId = accountId,
                    User = username,
                };

            // The whole configuration is encrypted and written again, not just the changed
            // account.
            this.Save(configuration);
        }
        #endregion

        
    }
}
