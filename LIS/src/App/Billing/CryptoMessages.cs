using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace App.Billing
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class CryptoMessages
    {
        private static ResourceManager cachedResourceManager;

        private static CultureInfo resourceCulture;

        internal CryptoMessages()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (cachedResourceManager == null)
                {
                    cachedResourceManager = new ResourceManager(ResourceStrings.GetString2(70428), typeof(CryptoMessages).Assembly);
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

        internal static string INVALIDDECRYPTION
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70499), resourceCulture);
            }
        }

        internal static string INVALIDENCRIPTION
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70534), resourceCulture);
            }
        }

        internal static string INVALIDSIGNATURE
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70569), resourceCulture);
            }
        }

        internal static string NOTFOUND
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70602), resourceCulture);
            }
        }

        internal static string UNVERIFIED
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(70619), resourceCulture);
            }
        }
    }
}
