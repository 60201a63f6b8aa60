/*
 * Holds one selected profile in memory and answers questions about its connection settings and
 * integrations; it also fetches the account's profiles and checks a profile's status with the
 * remote license service. DownloadProfiles saves profiles through ProfileProvider; SetProfile then
 * loads one by id, and the query members read that cached profile until ReleaseProfile clears it.
 * Status checks build a new LicenseServiceClient from the stored service URL and account provider
 * id, and any failure becomes ProfileStatus.Invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Licensing;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.System.Core.Enums.Integrations;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Profiles;
using MIVITIX.LIS.System.Core.Profiles.Integrations;
using MIVITIX.LIS.System.Core.Profiles.Sql;
using MIVITIX.LIS.System.Core.Profiles.SSH;
using MIVITIX.LIS.System.Providers;

namespace MIVITIX.LIS.System.Server.Services
{
    public class ProfileService
    {
        private static ProfileService _instance;
        public static ProfileService Instance => _instance ?? (_instance = new ProfileService());

        /// <summary>
        /// Null until SetProfile and again after ReleaseProfile; most members throw while it is
        /// null, but GetProfileType returns Invalid.
        /// </summary>
        private Profile _profile;
        private ProfileService() { }

        public void DownloadProfiles()
        {
            try
            {
                string url = SystemProvider.Instance.GetServiceUrl();

                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    throw new Exception(StringTable.DecodeString(1));

                Guid? providerId = SystemProvider.Instance.GetAccountProviderId();
                if (!providerId.HasValue) throw new InvalidOperationException(StringTable.DecodeString(40));

                LicenseServiceClient httpClient = new LicenseServiceClient(url);
                ApiResponse<IEnumerable<Profile>> response = httpClient.GetProfiles(providerId.Value);
                // A response without a result leaves stored profiles unchanged. Exceptions are
                // logged and swallowed, so the caller is not told of a failure.
                if (!response.HasResult) return;

                ProfileProvider.Instance.SaveProfiles(response.Result);
            }
            catch (Exception ex) 
            {
                LISLogger.WriteErrorLog(ex); 
            }
        }

        public IEnumerable<ProfileMetadata> GetAccountProfiles()
        {
            return ProfileProvider.Instance.GetAccountProfiles();
        }
        public ProfileStatus GetProfileStatus()
        {
            try
            {
                string url = SystemProvider.Instance.GetServiceUrl();

                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    throw new Exception();

                Guid? providerId = SystemProvider.Instance.GetAccountProviderId();
                if (!providerId.HasValue) throw new InvalidOperationException();

                LicenseServiceClient httpClient = new LicenseServiceClient(url);
                // Reads _profile directly, so with no profile set the exception is caught and
                // reported as Invalid; a null response also maps to Invalid.
                ProfileResponse profileVerification = httpClient.GetProfileStatus(providerId.Value, _profile.Identifier, _profile.Signature);
                return profileVerification?.Status ?? ProfileStatus.Invalid;
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return ProfileStatus.Invalid;
            }
        }

        public void SetProfile(Guid profileId) 
        {
            // Refuses to replace a profile already held; ReleaseProfile must run first.
            if (_profile != null) throw new Exception();
            _profile = ProfileProvider.Instance.GetProfile(profileId);
        }
        public void ReleaseProfile()
        {
            _profile = null;
        }

        public ProfileType GetProfileType()
        {
            if (_profile == null) return ProfileType.Invalid;

            // A profile with an SSH configuration counts as Ssh even if it also has SQL settings;
            // any other set profile is Sql.
            if (_profile.SshConfiguration != null) return ProfileType.Ssh;
            else return ProfileType.Sql;
        }
        public Guid GetLicenseIdentifier()
        {
            if (_profile == null) throw new Exception();

            return _profile.LicenseIdentifier;
        }

        public SqlConnection GetSqlConnection(string connectionName)
        {
            if (_profile == null) throw new Exception();

            ProfileSqlConfiguration configuration = _profile.SqlConfiguration;
            // Null is returned both when the profile has no SQL configuration and when no
            // connection has the name.
            if (configuration == null) return null;

            // Names are matched with case-sensitive ordinal equality, and the first match wins
            // when names repeat.
            return configuration.Connections.FirstOrDefault(c => c.Name == connectionName);
        }

        public ProfileSshConfiguration GetSshConfiguration()
        {
            if (_profile == null) throw new InvalidOperationException();

            return _profile.SshConfiguration;
        }

        public bool HasIntegration(IntegrationType type) 
        {
            if (_profile == null) throw new Exception();

            // True when at least one integration has the given type; false for an empty list.
            return _profile.Integrations.Any(i => i.Type == type);
        }
    }
}
