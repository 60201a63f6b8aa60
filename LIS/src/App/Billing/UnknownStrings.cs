using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace App.Billing
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class UnknownStrings
    {
        private static ResourceManager cachedResourceManager;

        private static CultureInfo resourceCulture;

        internal UnknownStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (cachedResourceManager == null)
                {
                    cachedResourceManager = new ResourceManager(ResourceStrings.GetString2(69134), typeof(UnknownStrings).Assembly);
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

        internal static string UNKNOW
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69205), resourceCulture);
            }
        }
    }
}
