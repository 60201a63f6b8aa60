/*
 * Keeps the account's connection profiles in the shared configuration, keyed by profile
 * identifier. It returns them either as full profiles or as metadata. SaveProfiles replaces the
 * stored set wholesale and DeleteProfile removes one entry; both then save the whole
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.System.Configurations;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Profiles;
using MIVITIX.LIS.System.Exceptions;
using Newtonsoft.Json;

namespace MIVITIX.LIS.System.Providers
{
	public class ProfileProvider : SecureRegistryProvider
	{
		private static ProfileProvider m_Instance;

		private ProfileProvider()
		{
			
		}

		public static ProfileProvider Instance
		{
			get
			{
				return m_Instance ?? (m_Instance = new ProfileProvider());
			}
		}

		public void DeleteProfile(Guid identifier)
		{
			LISConfiguration configuration = Configuration;
			// Deleting an unknown id is not an error, and the configuration is still saved.
			if (configuration.GetAccount().Profiles.ContainsKey(identifier)) configuration.GetAccount().Profiles.Remove(identifier);

			Save(configuration);
		}

		public IEnumerable<ProfileMetadata> GetAccountProfiles()
		{
			// A profile with no SSH configuration is reported as Local, any other as Remote. The
			// query is lazy, so it reads the profiles when enumerated, not when called.
			return Configuration.GetAccount().Profiles.Values.Select(c => new ProfileMetadata
			{
				Identifier = c.Profile.Identifier,
				Name = c.Profile.Name,
				Type = c.Profile.SshConfiguration == null ? ProfileType.Local : ProfileType.Remote
			});
		}

		public Profile GetProfile(Guid profileId)
		{
			// An unknown id throws MissingProfileException rather than returning null.
			if (!Configuration.GetAccount().Profiles.ContainsKey(profileId))
				throw new MissingProfileException(profileId);

			return Configuration.GetAccount().Profiles[profileId].Profile;
		}

		public void Purge()
		{
		}

		public void SaveProfiles(IEnumerable<Profile> profiles)
		{
			if (profiles == null) throw new ArgumentNullException(nameof(profiles));

			LISConfiguration configuration = Configuration;
			AccountConfiguration account = configuration.GetAccount();
			// Clearing first removes every profile missing from the list, so an empty list leaves
			// none. A repeated identifier keeps the last profile given.
			account.Profiles.Clear();

			foreach (Profile profile in profiles)
			{
				var profileConfiguration = new ProfileConfiguration
				{
					Profile = profile
				};

				account.Profiles[profile.Identifier] = profileConfiguration;
			}

			Save(configuration);
		}
	}
}
