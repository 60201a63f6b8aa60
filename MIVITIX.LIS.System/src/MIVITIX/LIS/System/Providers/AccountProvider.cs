/*
 * Keeps the current user's sign-in preferences (last username, last used profile id and the
 * remember-credentials flag) in the account entry of the configuration that SecureRegistryProvider
 * supplies. The username, profile and remember getters read through GetAccount with
 * null-propagation and fall back to an empty string, null or false. Each setter edits the stored
 * account through GetStoredAccount and then saves that same configuration.
 */
using System;
using App.Management;
using MIVITIX.LIS.System.Configurations;
using Newtonsoft.Json;

namespace MIVITIX.LIS.System.Providers
{
	public class AccountProvider : SecureRegistryProvider
	{
		private static AccountProvider m_Instance;

		/// <summary>
		/// The private constructor leaves Instance as the only way to obtain the object, created on
		/// first access.
		/// </summary>
		private AccountProvider()
		{
		}

		public static AccountProvider Instance => m_Instance ?? (m_Instance = new AccountProvider());

		public void ClearCredentials()
		{
			// The username setter saves the configuration, so clearing persists at once.
			SetLastSignedUsername(null);
			SetLastSignedPassword(null);
		}

		public string GetLastSignedPassword(Guid profileId)
		{
			return null;
		}

		public string GetLastSignedUsername()
		{
			return Configuration?.GetAccount()?.LastSignedUsername ?? string.Empty;
		}

		public Guid? GetLastUsedProfileId()
		{
			Guid? lastProfile = Configuration?.GetAccount()?.LastUsedProfileId;
			// A stored Guid.Empty is reported as null, the same as nothing saved.
			if (lastProfile == Guid.Empty) return null;

			return lastProfile;
		}

		public bool GetRememberCredentials()
		{
			return Configuration?.GetAccount()?.RememberCredentials ?? false;
		}

		public string GetServiceLogOnPassword(Guid profileId)
		{
			return null;
		}

		public string GetServiceLogOnUsername(Guid profileId)
		{
			return null;
		}

		// GetAccount hands back a blank account that is not kept when the current user has no entry yet,
		// so the account is put under the same name GetAccount reads for the change to be saved.
		private static AccountConfiguration GetStoredAccount(LISConfiguration configuration)
		{
			AccountConfiguration account = configuration.GetAccount();
			// Per-machine installs key the entry by a decoded constant rather than
			// Environment.UserName.
			configuration.Accounts[configuration.InstallScopePerMachine ? EncodedStringTable.DecodeString(1697) : Environment.UserName] = account;
			return account;
		}

		public void SetLastSignedPassword(string password)
		{
		}

		public void SetLastSignedUsername(string username)
		{
			// Read once so the edited instance is the one passed to Save.
			LISConfiguration configuration = Configuration;
			GetStoredAccount(configuration).LastSignedUsername = username;
			Save(configuration);
		}

		public void SetLastUsedProfileId(Guid profileId)
		{
			LISConfiguration configuration = Configuration;
			GetStoredAccount(configuration).LastUsedProfileId = profileId;
			Save(configuration);
		}

		public void SetRememberCredentials(bool enabled)
		{
			LISConfiguration configuration = Configuration;
			GetStoredAccount(configuration).RememberCredentials = enabled;
			Save(configuration);
		}

		public void SetServiceLogOnPassword(Guid profileId, string username)
		{
		}

		public void SetServiceLogOnUsername(Guid profileId, string username)
		{
		}
	}
}
