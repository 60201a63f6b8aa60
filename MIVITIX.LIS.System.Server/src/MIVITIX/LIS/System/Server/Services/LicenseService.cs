/*
 * Holds one selected license in memory and decides whether it may be used by combining its stored
 * date range, an online check against the license service and a seven-day offline grace period.
 * SetLicense must load the license from LicenseProvider first; most other members throw while none
 * is set, and ReleaseLicense clears it so another can be set. DownloadLicenses fetches the
 * account's licenses and saves them locally. GetLicenseStatus saves each online answer with the
 * server's date, and that stored date drives the later offline checks.
 */
using System;
using System.Collections.Generic;
using App.Licensing;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.System.Core.Enums.Licenses;
using MIVITIX.LIS.System.Core.Licenses;
using MIVITIX.LIS.System.Providers;

namespace MIVITIX.LIS.System.Server.Services
{
    public class LicenseService
    {
        private static LicenseService _instance;
        public static LicenseService Instance => _instance ?? (_instance = new LicenseService());

        /// <summary>
        /// Null until SetLicense and again after ReleaseLicense; GetLicenseStatus changes its
        /// Version and Status in place.
        /// </summary>
        private License _license;
        private LicenseService() { }

        public void DownloadLicenses()
        {
            try
            {
                string url = SystemProvider.Instance.GetServiceUrl();

                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    throw new Exception();

                Guid? providerId = SystemProvider.Instance.GetAccountProviderId();
                if (!providerId.HasValue) throw new InvalidOperationException();

                LicenseServiceClient httpClient = new LicenseServiceClient(url);
                ApiResponse<IEnumerable<License>> response = httpClient.GetLicenses(providerId.Value);
                // A response without a result leaves local licenses untouched. Exceptions are
                // logged and swallowed, so the caller gets no sign of failure.
                if (!response.HasResult) return;

                LicenseProvider.Instance.Save(response.Result);
            }
            catch (Exception ex) 
            {
                LISLogger.WriteErrorLog(ex); 
            }
        }
        public LicenseStatus GetLicenseStatus() 
        {
            if (_license == null) throw new InvalidOperationException();
            // Version is cleared first, so if a date check below returns early, GetVersion gives
            // null rather than an earlier online result.
            _license.Version = null;

            // The date range is checked in UTC before any network call, so a license not yet
            // started or already ended is Invalid without contacting the server.
            if (_license.StartDate > DateTime.UtcNow) return LicenseStatus.Invalid;
            if (_license.EndDate < DateTime.UtcNow) return LicenseStatus.Invalid;

            LicenseResponse result = VerifyLicenseOnline();
            _license.Version = result.Version;
            // Offline means the online check failed. The last stored validation date then decides:
            // with none, Offline; otherwise the locally saved status is kept while now is before
            // that date plus seven days. Example: validated on the 1st, still unreachable on the
            // 5th gives the stored status; on the 9th gives Offline.
            if (result.Status == LicenseStatus.Offline)
            {
                DateTime? lastValidationDate = LicenseProvider.Instance.GetDatetime(_license.Identifier);
                if (!lastValidationDate.HasValue) return LicenseStatus.Offline;

                DateTime? maxOfflinePeriodEnd = GetOfflineExpirationDate(_license.Identifier);
                bool withinOfflinePeriod = maxOfflinePeriodEnd > DateTime.UtcNow;

                return !withinOfflinePeriod ? LicenseStatus.Offline : _license.Status;
            }

            // An online answer overwrites the status, persists the license and records the
            // server's date as the new last validation, which restarts the offline window.
            _license.Status = result.Status;
            LicenseProvider.Instance.Save(_license);
            LicenseProvider.Instance.SetDatetime(_license.Identifier, result.Date);

            return _license.Status;
        }
        /// <summary>
        /// Any failure, whether a bad URL, no provider id or a client error, is logged and reported
        /// as Offline, which sends GetLicenseStatus down its grace-period path.
        /// </summary>
        private LicenseResponse VerifyLicenseOnline()
        {
            try
            {
                string url = SystemProvider.Instance.GetServiceUrl();

                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    throw new Exception();

                Guid? providerId = SystemProvider.Instance.GetAccountProviderId();
                if (!providerId.HasValue) throw new InvalidOperationException();

                LicenseServiceClient httpClient = new LicenseServiceClient(url);
                return httpClient.GetLicenseStatus(providerId.Value, _license.Identifier, _license.Signature);
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return new LicenseResponse { Status = LicenseStatus.Offline };
            }
        }

        public bool IsFeatureEnabled(LicenseFeature feature)
        {
            if (_license == null) throw new Exception();
            // Features is used as a flags value, so this is true only when every bit set in
            // feature is also set on the license.
            return _license.Features.HasFlag(feature);
        }
        public int GetMaximunOnlineUsers()
        {
            if (_license == null) throw new InvalidOperationException();
            return _license.Users;
        }

        public void SetLicense(Guid identifier)
        {
            // Refuses to replace a license already held; ReleaseLicense must run first.
            if (_license != null) throw new Exception();
            _license = LicenseProvider.Instance.Get(identifier);
        }
        public void ReleaseLicense()
        {
            _license = null;
        }

        /// <summary>
        /// Needs no selected license and no network: Invalid when no validation date is stored or
        /// the seven-day window has passed, otherwise Valid.
        /// </summary>
        public LicenseStatus GetOfflineStatus(Guid licenseId)
        {
            DateTime? maxOfflinePeriodEnd = GetOfflineExpirationDate(licenseId);
            if (!maxOfflinePeriodEnd.HasValue) return LicenseStatus.Invalid;
            
            bool withinOfflinePeriod = maxOfflinePeriodEnd > DateTime.UtcNow;
            return !withinOfflinePeriod ? LicenseStatus.Invalid : LicenseStatus.Valid;
        }
        public DateTime? GetOfflineExpirationDate(Guid licenseId)
        {
            DateTime? lastValidationDate = LicenseProvider.Instance.GetDatetime(licenseId);
            if (!lastValidationDate.HasValue) return null;

            // Example: a last validation at noon on the 1st gives an expiry at noon on the 8th.
            return lastValidationDate.Value.AddDays(7);
        }

        public void SetLicenseLastVerificationDate()
        {
            if (_license == null) throw new Exception();
            Guid licenseId = _license.Identifier;
            // Stamps the current UTC time as the last verification, restarting the offline window
            // without asking the server.
            LicenseProvider.Instance.SetDatetime(licenseId, DateTime.UtcNow);
        }

        public DateTime? GetStartDate()
        {
            if (_license == null) throw new Exception();
            return _license.StartDate;
        }
        public DateTime? GetEndDate()
        {
            if (_license == null) throw new Exception();
            return _license.EndDate;
        }
        public Version GetVersion() 
        {
            // Null when no license is set; otherwise whatever GetLicenseStatus last stored, which
            // stays null after an early return on a date check.
            return _license?.Version;
        }
    }
}
