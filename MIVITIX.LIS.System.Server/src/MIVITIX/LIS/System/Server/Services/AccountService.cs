/*
 * Reports the account's status by asking the remote license service, and passes reads and writes
 * of the account provider id straight through to SystemProvider. Each status lookup reads the
 * service URL from SystemProvider, builds a new LicenseServiceClient and logs any failure,
 * including a missing result, returning AccountStatus.Invalid.
 */
using System;
using App.Licensing;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.System.Core.Enums.Account;
using MIVITIX.LIS.System.Providers;

namespace MIVITIX.LIS.System.Server.Services
{
    public class AccountService
    {
        private static AccountService _instance;
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static AccountService Instance => _instance ?? (_instance = new AccountService());

        public AccountStatus GetAccountStatus()
        {
            Guid? providerId = SystemProvider.Instance.GetAccountProviderId();
            // This overload needs a stored provider id and throws when none exists, unlike the
            // overload below, which turns its own failures into Invalid.
            if (!providerId.HasValue) throw new InvalidOperationException();

            return GetAccountStatus(providerId.Value);
        }
        public AccountStatus GetAccountStatus(Guid accountProviderId)
        {
            try
            {
                string url = SystemProvider.Instance.GetServiceUrl();

                // A malformed or relative URL is thrown so that the catch logs it and answers
                // Invalid.
                if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                    throw new Exception();

                LicenseServiceClient httpClient = new LicenseServiceClient(url);
                ApiResponse<AccountStatus> response = httpClient.GetAccountStatus(accountProviderId);

                // A response without a result counts as Invalid, not as an error.
                return response.HasResult ? response.Result : AccountStatus.Invalid;
            }
            catch (Exception ex) 
            {
                LISLogger.WriteErrorLog(ex);
                return AccountStatus.Invalid;
            }
        }

        public void SetAccountProviderId(Guid accountId, bool isLocalMachineInstallation)
        {
            SystemProvider.Instance.SetAccountProviderId(accountId, isLocalMachineInstallation);
        }
        public Guid? GetAccountProviderId()
        {
            return SystemProvider.Instance.GetAccountProviderId();
        }

        public bool IsInstalledPerMachine()
        {
            return SystemProvider.Instance.IsInstalledPerMachine();
        }
    }
}
