using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace App.Billing
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class ButtonResources
    {
        private static ResourceManager cachedResourceManager;

        private static CultureInfo resourceCulture;

        internal ButtonResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (cachedResourceManager == null)
                {
                    cachedResourceManager = new ResourceManager(ResourceStrings.GetString2(69218), typeof(ButtonResources).Assembly);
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

        internal static string CancelButton
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(29519), resourceCulture);
            }
        }

        internal static Bitmap Left
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(45016), resourceCulture);
            }
        }

        internal static Bitmap Right
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(61310), resourceCulture);
            }
        }

        internal static Bitmap Save
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(69289), resourceCulture);
            }
        }

        internal static string SaveButton
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(61674), resourceCulture);
            }
        }

        internal static Bitmap Search
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(61887), resourceCulture);
            }
        }

        internal static string SearchButton
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69298), resourceCulture);
            }
        }
    }
}
