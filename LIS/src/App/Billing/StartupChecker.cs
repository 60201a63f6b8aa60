/*
 * Runs the startup sequence for a signed-in session and registers the services the rest of the
 * program reads from GlobalConfiguration.Current.Services. ValidateSession checks account, profile
 * and license in that order and returns a faulted OperationResult at the first failure. Only Hub
 * profiles go on to restart the Windows communication service. InitializeServices registers the
 * core SQL provider and the Hangfire client, and CanConnectToDatabase and RegisterRecurringJobs
 * depend on those registrations. Every failure status becomes a localized message by turning the
 * enum name into a resource key.
 */
#nullable enable
using System;
using System.Linq;
using System.Threading.Tasks;
using Hangfire;
using Hangfire.SqlServer;
using LIS.Enums;
using LIS.Properties;
using LIS.Services.Setting;
using Newtonsoft.Json;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Drive;
using MIVITIX.LIS.Drive.Google;
using MIVITIX.LIS.Drive.SharedFolder;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Interfaces;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Messaging.Enums;
using MIVITIX.LIS.Network.Ssh;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using MIVITIX.LIS.System.Core.Enums.Account;
using MIVITIX.LIS.System.Core.Enums.Licenses;
using MIVITIX.LIS.System.Core.Enums.Profiles;
using MIVITIX.LIS.System.Core.Profiles.SSH;
using MIVITIX.LIS.System.Core.Profiles.Sql;
using MIVITIX.LIS.System.Providers;
using MIVITIX.LIS.System.Server.Services;
using MIVITIX.LIS.Scheduling;
using Z.BulkOperations;
using Z.EntityFramework.Extensions;
using LIS.Services.Hangfires;
using GlobalConfiguration = MIVITIX.LIS.Environment.GlobalConfiguration;

namespace App.Billing
{
    /// <summary>
    /// Reads and writes process-wide state through the ProfileService, LicenseService and
    /// AccountProvider singletons and the global service registry, so the order of calls on an
    /// instance matters.
    /// </summary>
    internal class StartupChecker
    {
        /// <summary>
        /// Receives a status text before each startup step so a caller can show progress.
        /// </summary>
        private readonly IProgress<string>? _Updates;

        /// <summary>
        /// Throws ArgumentNullException on null even though the parameter type allows null, so a
        /// caller must always supply a progress sink.
        /// </summary>
        public StartupChecker(IProgress<string>? updates)
        {
            _Updates = updates ?? throw new ArgumentNullException(nameof(updates));
        }

        /// <summary>
        /// Matches the empty position before each uppercase letter except at the very start, so
        /// "FeatureNotEnabled" splits into "Feature", "Not" and "Enabled".
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex _Splitter = new(@"(?<!^)(?=[A-Z])");

        /// <summary>
        /// Returns at the first failing check: account status, then profile status, then license
        /// status, then the Hub feature. A non-Hub profile succeeds once its license is active and
        /// never touches the communication service.
        /// </summary>
        public OperationResult ValidateSession(Guid profileIdentifier)
        {
            // Activates the Entity Framework Extensions license before any bulk data access; a
            // failure is only written to the error log and validation goes on.
            _ = ConfigureLicenseManager();

            _Updates?.Report(StartupStatusMessages.VerifyingAccount);

            // The account is checked before any profile is selected, so an inactive account fails
            // without changing the current profile.
            AccountStatus status = AccountService.Instance.GetAccountStatus();
            if (status != AccountStatus.Active)
            {
                return CreateFaultedResponse(status);
            }

            // Ensure profile

            _Updates?.Report(StartupStatusMessages.VerifyingProfile);
            // Makes this profile current, and every later ProfileService call reads from it,
            // including the license identifier, the profile type and the SSH configuration.
            ProfileService.Instance.SetProfile(profileIdentifier);

            // Validate if profile is active

            ProfileStatus profileStatus = ProfileService.Instance.GetProfileStatus();
            if (profileStatus != ProfileStatus.Active)
            {
                return CreateFaultedResponse(profileStatus);
            }

            _Updates?.Report(StartupStatusMessages.VerifyingLicense);

            // Ensure license

            Guid licenseIdentifier = ProfileService.Instance.GetLicenseIdentifier();
            LicenseStatus licenseStatus;
            // A profile with no license (Guid.Empty) is reported as Invalid, and the previously
            // set license is left in place.
            if (licenseIdentifier != Guid.Empty)
            {
                LicenseService.Instance.SetLicense(licenseIdentifier);
                licenseStatus = LicenseService.Instance.GetLicenseStatus();
            }
            else
            {
                licenseStatus = LicenseStatus.Invalid;
            }

            // Any status other than Active, including the Invalid set above, becomes a License
            // fault.
            if (licenseStatus != LicenseStatus.Active)
            {
                return CreateFaultedResponse(licenseStatus);
            }

            // Validate license for profile type

            if (ProfileService.Instance.GetProfileType() != ProfileType.Hub)
            {
                return OperationResult.Success;
            }

            // Hub profiles also need the Hub feature on their license before the communication
            // service is restarted.
            if (!LicenseService.Instance.IsFeatureEnabled(LicenseFeature.Hub))
            {
                return CreateFaultedResponse(LicenseStatus.FeatureNotEnabled, LicenseFeature.Hub);
            }

            _Updates?.Report(StartupStatusMessages.InitializeCommunicationModule);

            // CommentSortOrder.Default stands for success here; any other value becomes a
            // CommunicationModule fault.
            CommentSortOrder communicationModuleStatus = InitializeCommunicationModule(profileIdentifier);
            return communicationModuleStatus == CommentSortOrder.Default ? OperationResult.Success : CreateFaultedResponse(communicationModuleStatus);
        }

        /// <summary>
        /// A shorter path than ValidateSession that skips the account, profile-status and
        /// license-status checks. It sets the license even when the identifier is Guid.Empty, then
        /// applies the same Hub checks and communication service restart.
        /// </summary>
        public OperationResult ValidateProfileLicense(Guid profileIdentifier)
        {
            _Updates?.Report(StartupStatusMessages.VerifyingProfile);

            // Ensure profile

            ProfileService.Instance.SetProfile(profileIdentifier);
            Guid licenseIdentifier = ProfileService.Instance.GetLicenseIdentifier();
            LicenseService.Instance.SetLicense(licenseIdentifier);

            // Validate license for profile type

            if (ProfileService.Instance.GetProfileType() != ProfileType.Hub)
            {
                return OperationResult.Success;
            }

            if (!LicenseService.Instance.IsFeatureEnabled(LicenseFeature.Hub))
            {
                return CreateFaultedResponse(LicenseStatus.FeatureNotEnabled, LicenseFeature.Hub);
            }

            _Updates?.Report(StartupStatusMessages.InitializeCommunicationModule);

            CommentSortOrder communicationModuleStatus = InitializeCommunicationModule(profileIdentifier);
            return communicationModuleStatus == CommentSortOrder.Default ? OperationResult.Success : CreateFaultedResponse(communicationModuleStatus);
        }

        /// <summary>
        /// Returns true only if both validation calls succeed; each failure writes a fixed heading
        /// and then the library's error message to the error log.
        /// </summary>
        private bool ConfigureLicenseManager()
        {
            if (!LicenseManager.ValidateLicense(out string errorMessage, ProviderType.SqlServer))
            {
                LISLogger.WriteErrorLog("Unable to activate the Entity Framework Plus license: ");
                LISLogger.WriteErrorLog(errorMessage);
                return false;
            }

            if (!LicenseManager.ValidateLicense(out errorMessage, ProviderType.SqlServer))
            {
                LISLogger.WriteErrorLog("Unable to activate the Entity Framework Plus license: ");
                LISLogger.WriteErrorLog(errorMessage);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The core SQL provider goes first because it throws when its connection is missing.
        /// Hangfire only logs a missing connection, so the core registration can succeed while
        /// Hangfire does not.
        /// </summary>
        public void InitializeServices()
        {
            InitializeCoreSqlProvider();
            InitializeHangfire();
        }

        /// <summary>
        /// Removes every registered service, including the SQL providers, the Hangfire client and
        /// the drive service.
        /// </summary>
        public void ClearServices()
        {
            GlobalConfiguration.Current.Services.Clear();
        }

        /// <summary>
        /// Returns false without storing anything when the login is rejected. On success the
        /// profile id and the remember flag are always stored. The username is kept only when
        /// remember is true; otherwise the saved credentials are cleared.
        /// </summary>
        public bool SignIn(Guid identifier, string username, string password, bool remember)
        {
            if (!UserAuthenticator.Instance.Login(username, password, remember))
            {
                return false;
            }

            AccountProvider.Instance.SetLastUsedProfileId(identifier);
            AccountProvider.Instance.SetRememberCredentials(remember);

            if (remember)
            {
                AccountProvider.Instance.SetLastUsedProfileId(identifier);
                AccountProvider.Instance.SetLastSignedUsername(username);
            }
            else
            {
                AccountProvider.Instance.ClearCredentials();
            }

            return true;
        }

        /// <summary>
        /// Only null and empty count as missing, so a whitespace-only username or password counts
        /// as present.
        /// </summary>
        public bool AreCredentialsPresent(string? username, string? password) => !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password);

        #region Private methods

        /// <summary>
        /// The connection named "COCPCore" must exist on the current profile; otherwise an
        /// InvalidOperationException stops InitializeServices before Hangfire is set up.
        /// </summary>
        private static void InitializeCoreSqlProvider()
        {
            SqlConnection? coreConnection = ProfileService.Instance.GetSqlConnection("COCPCore");
            if (coreConnection is null)
            {
                throw new InvalidOperationException();
            }

            SqlProviderService sqlProviderService = new(coreConnection.ConnectionString);
            ProviderService providerService = new(coreConnection.ConnectionString);

            // Clearing each service type before adding it means a repeated call replaces the
            // earlier provider instances with ones built on the current connection string.
            GlobalConfiguration.Current.Services.Clear<ISqlProviderService>();
            GlobalConfiguration.Current.Services.Clear<IProviderService>();

            GlobalConfiguration.Current.Services.Add<ISqlProviderService>(sqlProviderService);
            GlobalConfiguration.Current.Services.Add<IProviderService>(providerService);
        }

        /// <summary>
        /// The schedule client is registered before the method returns, but the background job
        /// server is built on a thread-pool task that nobody awaits. The server may not exist yet
        /// when this returns, and an exception inside the task never reaches the caller.
        /// </summary>
        private static void InitializeHangfire()
        {
            SqlConnection? hangfireConnection = ProfileService.Instance.GetSqlConnection("Hangfire");
            if (hangfireConnection is null)
            {
                LISLogger.WriteErrorLog("Unable to start client");
                return;
            }

            // RegisterRecurringJobs uses this client and returns false when it is not registered.
            HangfireScheduleClient client = new(hangfireConnection.ConnectionString);
            GlobalConfiguration.Current.Services.Clear<HangfireScheduleClient>();
            GlobalConfiguration.Current.Services.Add<HangfireScheduleClient>(client);

            _ = Task.Run(delegate
            {
                // Stops and disposes a server left over from an earlier initialization, so only
                // one server processes jobs after a profile switch.
                if (HangfireBackgroundService.Server is not null)
                {
                    HangfireBackgroundService.Server.SendStop();
                    HangfireBackgroundService.Server.Dispose();
                }

                SqlServerStorageOptions options = new()
                {
                    PrepareSchemaIfNecessary = true,
                };

                // PrepareSchemaIfNecessary lets Hangfire create its tables on an empty database.
                // TypeNameHandling.All writes .NET type names into stored job arguments so they
                // deserialize to their concrete types.
                _ = Hangfire.GlobalConfiguration.Configuration
                                       .UseSqlServerStorage(hangfireConnection.ConnectionString, options)
                                       .UseSerializerSettings(new JsonSerializerSettings
                                       {
                                           ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                                           TypeNameHandling = TypeNameHandling.All,
                                           PreserveReferencesHandling = PreserveReferencesHandling.Objects
                                       });

                // A failed job is retried up to 5 times, waiting 3 seconds before each retry
                // whatever the attempt number.
                GlobalJobFilters.Filters.Add(new AutomaticRetryAttribute { Attempts = 5, DelayInSecondsByAttemptFunc = _ => 3 });
                GlobalJobFilters.Filters.Add(new QueueRoutingFilter());
                GlobalJobFilters.Filters.Add(new HubNotificationFilter());

                // Reads the profile type on the background thread, so it reflects whichever
                // profile is current when the task runs.
                HostType host = ProfileService.Instance.GetProfileType() == ProfileType.Hub ? HostType.Remote : HostType.Local;
                HangfireBackgroundService.HostType = host;

                // Each queue name is the queue, a dash and the host type, lowercased. If
                // QueueName.Orders formats as "Orders", a Hub profile listens on "orders-remote"
                // and any other profile on "orders-local". Five workers share both queues.
                BackgroundJobServerOptions configuration = new()
                {
                    ServerName = System.Environment.MachineName + " #",
                    Queues = new[]
                    {
                            string.Format("{0}-{1}", QueueName.Orders, host).ToLowerInvariant(),
                            string.Format("{0}-{1}", QueueName.Requisitions, host).ToLowerInvariant()
                    },
                    WorkerCount = 5
                };

                HangfireBackgroundService.Server = new BackgroundJobServer(configuration);
            });
        }

        /// <summary>
        /// Registers nothing when the provider is None, and also nothing for GoogleDrive when no
        /// key bytes are stored.
        /// </summary>
        public void RegisterDocumentService()
        {
            DocumentSettings configuration = SettingsStore.GetDocumentSetting();

            DocumentServiceProvider documentServiceProvider = configuration.DocumentServiceProvider;
            if (documentServiceProvider is DocumentServiceProvider.None)
            {
                return;
            }

            IDriveService? driveService = null;

            if (documentServiceProvider is DocumentServiceProvider.SharedFolder)
            {
                driveService = new SharedFolderService();
            }
            else if (documentServiceProvider is DocumentServiceProvider.GoogleDrive)
            {
                if (configuration.GoogleKey is not null)
                {
                    // The stored key bytes are read as a stream to build the Google Drive client.
                    driveService = GoogleDriveService.FromStream(new System.IO.MemoryStream(configuration.GoogleKey));
                }
            }

            if (driveService is not null)
            {
                GlobalConfiguration.Current.Services.Add<IDriveService>(driveService);
            }
        }

        /// <summary>
        /// Returns false when InitializeServices has not registered a SQL provider, and also when
        /// creating a unit of work or reading the server time throws; the exception is logged.
        /// </summary>
        public bool CanConnectToDatabase()
        {
            try
            {
                if (!GlobalConfiguration.Current.Services.Has<ISqlProviderService>())
                {
                    return false;
                }

                using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    // Reading the server time makes one round trip to prove the database answers;
                    // the value itself is discarded.
                    _ = unitOfWork.GetServerTime();
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }

            return true;
        }

        // ReSharper disable once CognitiveComplexity
        public bool RegisterRecurringJobs()
        {
            // Jobs are added or updated by name, so running this again updates existing schedules
            // instead of duplicating them. Names and cron expressions come from resources and are
            // read in UTC. An exception stops at that job: the jobs registered before it stay, the
            // error is logged and false is returned.
            try
            {
                if (!GlobalConfiguration.Current.Services.Has<HangfireScheduleClient>())
                {
                    return false;
                }

                HangfireScheduleClient client = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();

                AdditionalCopiesJob additionalCopiesJob = new();
                // The lambda captures the job instance, and Hangfire stores it as a method call on
                // that type to run later on a worker.
                client.AddOrUpdate(Resources.HangfireAdditionalCopyJob, () => additionalCopiesJob.Execute(), Resources.HangfireAdditionalCopyJobCronExpr, TimeZoneInfo.Utc, JobPriority.Critical);

                StandingOrderJob standingOrderJobDaily = new();
                // One StandingOrderJob type is scheduled three times, with the recurrence passed
                // as the argument and its own name and cron expression each time.
                client.AddOrUpdate(Resources.HangfireStandingOrderJobDaily, () => standingOrderJobDaily.Execute(RecurrenceType.Daily), Resources.HangfireStandingOrderJobDailyCronExpr, TimeZoneInfo.Utc, JobPriority.BelowNormal);

                StandingOrderJob standingOrderJobWeekly = new();
                client.AddOrUpdate(Resources.HangfireStandingOrderJobWeekly, () => standingOrderJobWeekly.Execute(RecurrenceType.Weekly), Resources.HangfireStandingOrderJobWeeklyCronExpr, TimeZoneInfo.Utc, JobPriority.BelowNormal);

                StandingOrderJob standingOrderJobMonthly = new();
                client.AddOrUpdate(Resources.HangfireStandingOrderJobMonthly, () => standingOrderJobMonthly.Execute(RecurrenceType.Monthly), Resources.HangfireStandingOrderJobMonthlyCronExpr, TimeZoneInfo.Utc, JobPriority.BelowNormal);

                ExpiredStandingOrderJob expiredStandingOrderJob = new();
                client.AddOrUpdate(Resources.HangfireStandingOrderJobExpired, () => expiredStandingOrderJob.Execute(), Resources.HangfireStandingOrderJobExpiredCronExpr, TimeZoneInfo.Utc, JobPriority.BelowNormal);

                InvoicePastDueJob invoicePastDueJob = new();
                client.AddOrUpdate(Resources.HangfireInvoicePastDueJob, () => invoicePastDueJob.Execute(), Resources.HangfireInvoicePastDueJobCronExpr, TimeZoneInfo.Utc, JobPriority.BelowNormal);

                InvoiceUnsentCollectionLetterJob invoiceLetterJob = new();
                client.AddOrUpdate(Resources.HangfireInvoiceCollectionLetterJob, () => invoiceLetterJob.Execute(), Resources.HangfireInvoiceCollectionLetterJobCronExpr, TimeZoneInfo.Utc, JobPriority.BelowNormal);

                // Without a stored autovalidation setting, the existing autovalidation schedules
                // are neither added nor removed.
                AutovalidationRuleSetting? autovalidationRuleSetting = SettingsStore.LoadSetting<AutovalidationRuleSetting>();

                if (autovalidationRuleSetting is not null)
                {
                    AutovalidationJob autovalidationJob = new();

                    // Each autovalidation type gets its own job name, built from a resource format
                    // with the type. When the type is enabled it runs every N minutes, where N is
                    // that type's interval.
                    string jobName = string.Format(Resources.FormatHangfireAutovalidationJobName, AutovalidationType.Standard);
                    if (autovalidationRuleSetting.EnabledStandard)
                    {
                        client.AddOrUpdate(jobName, () => autovalidationJob.Execute(AutovalidationType.Standard), CronExpression.Minutely(autovalidationRuleSetting.IntervalStandard), TimeZoneInfo.Utc, JobPriority.BelowNormal);
                    }
                    else
                    {
                        // A disabled type has its schedule removed, so switching it off takes
                        // effect on the next registration.
                        _ = client.RemoveIfExists(jobName);
                    }

                    jobName = string.Format(Resources.FormatHangfireAutovalidationJobName, AutovalidationType.Microbiology);
                    if (autovalidationRuleSetting.EnabledMicrobiology)
                    {
                        client.AddOrUpdate(jobName, () => autovalidationJob.Execute(AutovalidationType.Microbiology), CronExpression.Minutely(autovalidationRuleSetting.IntervalMicrobiology), TimeZoneInfo.Utc, JobPriority.BelowNormal);
                    }
                    else
                    {
                        _ = client.RemoveIfExists(jobName);
                    }

                    jobName = string.Format(Resources.FormatHangfireAutovalidationJobName, AutovalidationType.Toxicology);
                    if (autovalidationRuleSetting.EnabledToxicology)
                    {
                        client.AddOrUpdate(jobName, () => autovalidationJob.Execute(AutovalidationType.Toxicology), CronExpression.Minutely(autovalidationRuleSetting.IntervalToxicology), TimeZoneInfo.Utc, JobPriority.BelowNormal);
                    }
                    else
                    {
                        _ = client.RemoveIfExists(jobName);
                    }
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stops the Windows service, then starts it again with the current profile and its SSH
        /// settings. A stop or start that does not finish within 30 seconds returns Descending. A
        /// profile without SSH configuration throws instead of returning a status.
        /// </summary>
        private CommentSortOrder InitializeCommunicationModule(Guid profileIdentifier)
        {
            _Updates?.Report(StartupStatusMessages.InitializeCommunicationModule);

            // The service is stopped first so it restarts with the new arguments instead of
            // keeping the old ones.
            if (!WindowsServiceHelper.Default.Stop(TimeSpan.FromSeconds(30)))
            {
                return CommentSortOrder.Descending;
            }

            // GetSshConfiguration reads the profile set earlier in the calling validation method.
            ProfileSshConfiguration? profileSshConfiguration = ProfileService.Instance.GetSshConfiguration();
            if (profileSshConfiguration is null)
            {
                throw new InvalidOperationException();
            }

            string configuration = JsonConvert.SerializeObject(TransformToSshConfiguration(profileSshConfiguration));
            // The service gets two arguments, as its command line reads them: "-profile:" with the
            // profile id, and "-configuration:" with the SSH settings as JSON.
            string[]? args = new[]
            {
                string.Format("-profile:{0}", profileIdentifier),
                string.Format("-configuration:{0}", configuration)
            };

            // Start receives the same 30-second limit as Stop.
            bool communicationHostInitialized = WindowsServiceHelper.Default.Start(args, TimeSpan.FromSeconds(30));
            return communicationHostInitialized ? CommentSortOrder.Default : CommentSortOrder.Descending;
        }

        /// <summary>
        /// Copies the profile's SSH settings into the network library's type. The authentication
        /// method is cast between the two enums by numeric value. Forwarded ports are cast to uint.
        /// LocalForwardedPorts is a lazy Select that runs when JsonConvert serializes the result.
        /// </summary>
        private static SshConfiguration TransformToSshConfiguration(ProfileSshConfiguration item) => new()
        {
            Host = item.Host,
            Port = item.Port,
            Username = item.Username,
            Password = item.Password,
            AuthenticationMethod = (MIVITIX.LIS.Network.Ssh.Enums.AuthenticationMethod)item.AuthenticationMethod,
            KeepAlive = item.KeepAlive,
            KeepAliveInterval = item.KeepAliveInterval,
            ConnectionTimeout = item.ConnectionTimeout,
            ReconnectTimeout = item.ReconnectTimeout,
            LocalForwardedPorts = item.Local.Select(item => new ForwardedPort
            {
                BoundHost = item.BoundHost,
                BoundPort = (uint)item.BoundPort,
                Host = item.Host,
                Port = (uint)item.Port
            })
        };

        /// <summary>
        /// Account statuses are looked up in the UnknownStrings resources.
        /// </summary>
        private static OperationResult CreateFaultedResponse(AccountStatus value)
        {
            string natural = SplitIntoWords(typeof(UnknownStrings), value.ToString());
            return new OperationResult(false, RequirementResponseType.Account, natural, null);
        }

        /// <summary>
        /// The message comes from LicenseMessages under the status name's resource key.
        /// </summary>
        private static OperationResult CreateFaultedResponse(LicenseStatus value, LicenseFeature feature = LicenseFeature.None)
        {
            string natural = SplitIntoWords(typeof(LicenseMessages), value.ToString());
            // Only FeatureNotIncluded puts the feature name into the text, splitting it at
            // capitals and joining the parts with " or " (a name like "AbCd" becomes "Ab or Cd").
            // Every other status, FeatureNotEnabled included, passes the status itself as the
            // result's last argument.
            return value != LicenseStatus.FeatureNotIncluded ? new OperationResult(false, RequirementResponseType.License, natural, value) : new OperationResult(false, RequirementResponseType.License, string.Format(natural, string.Join(" or ", _Splitter.Split(feature.ToString()))), null);
        }

        /// <summary>
        /// Profile statuses are looked up in the CryptoMessages resources.
        /// </summary>
        private static OperationResult CreateFaultedResponse(ProfileStatus value)
        {
            string natural = SplitIntoWords(typeof(CryptoMessages), value.ToString());
            return new OperationResult(false, RequirementResponseType.Profile, natural, null);
        }

        /// <summary>
        /// A communication service status is looked up in StartupStatusMessages, the same resources
        /// that provide the progress texts.
        /// </summary>
        private static OperationResult CreateFaultedResponse(CommentSortOrder value)
        {
            string natural = SplitIntoWords(typeof(StartupStatusMessages), value.ToString());
            return new OperationResult(false, RequirementResponseType.CommunicationModule, natural, null);
        }

        /// <summary>
        /// Builds a resource key from an enum name and returns that entry from the given resource
        /// type, using LicenseMessages.DefaultText when there is no such entry.
        /// </summary>
        private static string SplitIntoWords(Type type, string value)
        {
            string[] splitted = _Splitter.Split(value);
            // Joining the split parts without a separator and uppercasing gives the key, so
            // "FeatureNotEnabled" becomes "FEATURENOTENABLED"; the empty-part filter only drops
            // empty pieces.
            string? enumValue = string.Join(string.Empty, splitted.Where(input => !string.IsNullOrEmpty(input))).ToUpperInvariant();
            System.Resources.ResourceManager manager = new(type);

            // A new ResourceManager is created on each call, and GetString uses the current UI
            // culture.
            return manager.GetString(enumValue) ?? LicenseMessages.DefaultText;
        }
        #endregion
    }
}
