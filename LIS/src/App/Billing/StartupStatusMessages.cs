using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace App.Billing
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class StartupStatusMessages
    {
        private static ResourceManager cachedResourceManager;

        private static CultureInfo resourceCulture;

        internal StartupStatusMessages()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (cachedResourceManager == null)
                {
                    cachedResourceManager = new ResourceManager(ResourceStrings.GetString2(69660), typeof(StartupStatusMessages).Assembly);
                }
                return cachedResourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AuthenticatingUser
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69731), resourceCulture);
            }
        }

        internal static string ConnectionIssues
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69768), resourceCulture);
            }
        }

        internal static string FailedDatabaseConection
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69801), resourceCulture);
            }
        }

        internal static string InitializeCommunicationModule
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69848), resourceCulture);
            }
        }

        internal static string InvalidVersion
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69907), resourceCulture);
            }
        }

        internal static string LoadingLicenses
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69936), resourceCulture);
            }
        }

        internal static string LoadingProfiles
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69967), resourceCulture);
            }
        }

        internal static string NotFoundHangfireRecurringJobs
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69998), resourceCulture);
            }
        }

        internal static string RequirementFail
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70057), resourceCulture);
            }
        }

        internal static string RequirementOfflineFail
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70088), resourceCulture);
            }
        }

        internal static string RequirementOfflineMode
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70133), resourceCulture);
            }
        }

        internal static string RequirementSuccess
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70178), resourceCulture);
            }
        }

        internal static string VerifyingAccount
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70215), resourceCulture);
            }
        }

        internal static string VerifyingDatabaseConection
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70248), resourceCulture);
            }
        }

        internal static string VerifyingHangfireRecurringJobs
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70301), resourceCulture);
            }
        }

        internal static string VerifyingLicense
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70362), resourceCulture);
            }
        }

        internal static string VerifyingProfile
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70395), resourceCulture);
            }
        }
    }
}
