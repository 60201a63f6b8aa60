using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace App.Billing
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class LicenseMessages
    {
        private static ResourceManager cachedResourceManager;

        private static CultureInfo resourceCulture;

        internal LicenseMessages()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (cachedResourceManager == null)
                {
                    cachedResourceManager = new ResourceManager(ResourceStrings.GetString2(69323), typeof(LicenseMessages).Assembly);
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

        internal static string DefaultText
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69394), resourceCulture);
            }
        }

        internal static string EXPIRED
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69417), resourceCulture);
            }
        }

        internal static string INVALID_LICENSE_CONTENT
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69432), resourceCulture);
            }
        }

        internal static string INVALID_VERSION
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69479), resourceCulture);
            }
        }

        internal static string LicenseOfflineMode
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69510), resourceCulture);
            }
        }

        internal static string LicenseTrialPeriod
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69547), resourceCulture);
            }
        }

        internal static string UNSUPPORTED_FEATURE
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69584), resourceCulture);
            }
        }

        internal static string UrlDownloadVersion
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69623), resourceCulture);
            }
        }
    }
}
