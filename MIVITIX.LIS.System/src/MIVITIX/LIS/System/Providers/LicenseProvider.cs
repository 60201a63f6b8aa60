/*
 * Stores licenses in the account section of the shared configuration, keyed by license identifier,
 * each next to the date it was last verified. Saving licenses keeps any verification date already
 * stored for the same identifier, and only SetDatetime changes that date. Every write reads
 * Configuration, edits the account's Licenses dictionary and saves the whole configuration.
 * Looking up an unknown id throws MissingLicenseException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.System.Core.Licenses;
using MIVITIX.LIS.System.Configurations;
using MIVITIX.LIS.System.Exceptions;
using Newtonsoft.Json;

namespace MIVITIX.LIS.System.Providers
{
	public class LicenseProvider : SecureRegistryProvider
	{
		private static LicenseProvider m_Instance;

		private LicenseProvider()
		{
		}

		public static LicenseProvider Instance
		{
			get
			{
				return m_Instance ?? (m_Instance = new LicenseProvider());
			}
		}

		public License Get(Guid licenseId)
		{
			// An entry whose License is null is reported as missing, just like an absent id.
			Configuration.GetAccount().Licenses.TryGetValue(licenseId, out LicenseConfiguration licenseConfiguration);
			License license = licenseConfiguration?.License;
			if (license == null) throw new MissingLicenseException($@"License for ID ""{licenseId}"" could not be found.");
			return license;
		}

		public DateTime? GetDatetime(Guid licenseId)
		{
			// Only the key's presence is checked here. An entry that was never verified returns
			// null rather than throwing.
			if (!Configuration.GetAccount().Licenses.ContainsKey(licenseId))
				throw new MissingLicenseException($@"License for ID ""{licenseId}"" could not be found.");

			return Configuration.GetAccount().Licenses[licenseId].LastVerificationDate;
		}

		public void Save(License license)
		{
			if (license == null) throw new ArgumentNullException(nameof(license));

			LISConfiguration configuration = Configuration;

			// The old date is read before the entry is overwritten, because the new
			// LicenseConfiguration replaces the whole entry.
			DateTime? verificationDate = configuration.GetAccount().Licenses.ContainsKey(license.Identifier)
				? configuration.GetAccount().Licenses[license.Identifier].LastVerificationDate
				: (DateTime?)null;

			configuration.GetAccount().Licenses[license.Identifier] = new LicenseConfiguration
			{
				LastVerificationDate = verificationDate,
				License = license
			};

			base.Save(configuration);
		}

		public void Save(IEnumerable<License> licenses)
		{
			if (licenses == null) throw new ArgumentNullException(nameof(licenses));

			LISConfiguration configuration = Configuration;
			AccountConfiguration accountConfiguration = configuration.GetAccount();
            
			// The dates are copied before Clear so that listed licenses keep them. For example,
			// stored A (date d) and B, saved with [A, C], gives A with d, C with null, and B
			// removed. If an identifier appears twice in the list, the later one wins.
			Dictionary<Guid, DateTime?> savedVerificationDates =
				accountConfiguration.Licenses.Select(pair => new
				{
					Key = pair.Key,
					LastVerificationDate = pair.Value.LastVerificationDate
				})
				.ToDictionary(arg => arg.Key, arg => arg.LastVerificationDate);

			accountConfiguration.Licenses.Clear();
			foreach (License license in licenses)
			{
				accountConfiguration.Licenses[license.Identifier] = new LicenseConfiguration
				{
					LastVerificationDate = savedVerificationDates.ContainsKey(license.Identifier)
						? savedVerificationDates[license.Identifier]
						: (DateTime?)null,
					License = license
				};
			}
			
			base.Save(configuration);
		}

		public void SetDatetime(Guid licenseId, DateTime date)
		{
			LISConfiguration configuration = Configuration;
			if (!configuration.GetAccount().Licenses.ContainsKey(licenseId))
				throw new MissingLicenseException($@"License for ID ""{licenseId}"" could not be found.");
            
			// The entry is changed in place on the configuration object read above, then that
			// whole object is saved.
			configuration.GetAccount().Licenses[licenseId].LastVerificationDate = date;
			base.Save(configuration);
		}
	}
}
