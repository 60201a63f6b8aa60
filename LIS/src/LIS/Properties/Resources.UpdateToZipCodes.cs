/*
 * Exposes typed, read-only static accessors for images, one icon and text held as embedded
 * resources. Each getter passes an integer to ResourceStrings.GetString2 to get the resource key,
 * then asks the class's shared ResourceManager for that key under resourceCulture, so assigning
 * that culture changes the result of every later read. Nothing is cached or stored here. Text
 * comes back from GetString, while images and the icon come back from GetObject and are cast to
 * the property's declared type.
 */
using System.Drawing;
using App.Billing;

namespace LIS.Properties
{
    public partial class Resources
    {
        /// <summary>
        /// The whole lookup runs on every read, because the property keeps nothing itself. A caller
        /// that uses the image many times can hold on to the returned instance.
        /// </summary>
        public static Bitmap Update_billing_info_by_date_16
        {
            get
            {
                // GetObject returns null for a key with no entry, and casting null succeeds, so
                // the caller gets null rather than an exception. An entry of some other type would
                // make the cast throw InvalidCastException.
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(67453), resourceCulture);
            }
        }

        /// <summary>
        /// The name differs from the property above only in its suffix, but the key number differs
        /// too, so the two fetch separate entries.
        /// </summary>
        public static Bitmap Update_billing_info_by_date_48
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(67514), resourceCulture);
            }
        }

        /// <summary>
        /// Like the by-date pair, the two suffixes of this pair read two separate keys.
        /// </summary>
        public static Bitmap Update_billing_info_by_order_16
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(67575), resourceCulture);
            }
        }

        public static Bitmap Update_billing_info_by_order_48
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(67638), resourceCulture);
            }
        }

        /// <summary>
        /// The lookup depends only on the number passed to GetString2, not on the property name.
        /// Renaming a property leaves the entry it reads unchanged, and changing the number points
        /// it at a different entry.
        /// </summary>
        public static Bitmap update_price
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(67701), resourceCulture);
            }
        }

        /// <summary>
        /// GetString looks for the entry in resourceCulture first, then falls back through its
        /// parent cultures to the neutral resources. It returns null only when none of them has the
        /// key.
        /// </summary>
        public static string UpdateBillingInfoAlert
        {
            get
            {
                // When resourceCulture is null, ResourceManager uses the current thread's UI
                // culture for this lookup.
                return ResourceManager.GetString(ResourceStrings.GetString2(67726), resourceCulture);
            }
        }

        public static string UpdateConcurrencyAlert
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(67771), resourceCulture);
            }
        }

        /// <summary>
        /// This caption and the question below read two separate keys, so each can be localized on
        /// its own.
        /// </summary>
        public static string UpdateConfirmationCaption
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(67816), resourceCulture);
            }
        }

        public static string UpdateConfirmationQuestion
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(67867), resourceCulture);
            }
        }

        public static string UpdateEntityFailed
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(67920), resourceCulture);
            }
        }

        public static string UseFindButtonAlert
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(67957), resourceCulture);
            }
        }

        /// <summary>
        /// The returned text is passed on exactly as stored, with no trimming or formatting applied
        /// here.
        /// </summary>
        public static string UsernameError
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(67994), resourceCulture);
            }
        }

        /// <summary>
        /// The property name is long, but the lookup works the same way as for any short name: one
        /// key number, one GetString call.
        /// </summary>
        public static string UsernameMustBeDifferentThanMasterUsername
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68021), resourceCulture);
            }
        }

        public static string ValidateNumberPositive
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68104), resourceCulture);
            }
        }

        /// <summary>
        /// Two readers on different threads share resourceCulture, so a culture set on one thread
        /// affects what the other thread reads.
        /// </summary>
        public static string ValidatePatientStatus
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68149), resourceCulture);
            }
        }

        public static string ValidateStringFieldEDI
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68192), resourceCulture);
            }
        }

        public static string ValidatingSettingBillingDelinquent
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68237), resourceCulture);
            }
        }

        public static string ValidBillingInfoAlert
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68306), resourceCulture);
            }
        }

        public static string ValidManualCredit
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68349), resourceCulture);
            }
        }

        public static string ValueGreaterThanNumber
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68384), resourceCulture);
            }
        }

        /// <summary>
        /// The cast assumes the stored object is a Bitmap; any other image type stored under this
        /// key would throw on read.
        /// </summary>
        public static Bitmap virus_16
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68429), resourceCulture);
            }
        }

        public static string VoidAlertMessage
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68446), resourceCulture);
            }
        }

        public static string VoidedInvoiceWithTransaction
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68479), resourceCulture);
            }
        }

        public static string WaitFormTakeToLong
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68536), resourceCulture);
            }
        }

        /// <summary>
        /// This property and Warning_ico16 below read different keys and return different types, so
        /// changing one leaves the other as it was.
        /// </summary>
        public static Bitmap Warning
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68573), resourceCulture);
            }
        }

        /// <summary>
        /// This is the only getter here that casts to System.Drawing.Icon rather than Bitmap, so
        /// the stored entry must be an Icon for the cast to succeed.
        /// </summary>
        public static System.Drawing.Icon Warning_ico16
        {
            get
            {
                return (System.Drawing.Icon)ResourceManager.GetObject(ResourceStrings.GetString2(68588), resourceCulture);
            }
        }

        public static Bitmap Web_portal_settings
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68615), resourceCulture);
            }
        }

        public static Bitmap Web_preview_48
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68654), resourceCulture);
            }
        }

        public static Bitmap Web_supplies_48
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68683), resourceCulture);
            }
        }

        /// <summary>
        /// Each call may return a different object, so callers should not compare results by
        /// reference to test whether they got the same resource.
        /// </summary>
        public static Bitmap Webportal_result_entry
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68714), resourceCulture);
            }
        }

        public static Bitmap Webportal_supplies_settings
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68759), resourceCulture);
            }
        }

        /// <summary>
        /// This property and the one below share a prefix but use separate key numbers.
        /// </summary>
        public static Bitmap Windows_maximize_all
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68814), resourceCulture);
            }
        }

        public static Bitmap Windows_minimize_all
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68855), resourceCulture);
            }
        }

        /// <summary>
        /// GetString throws InvalidOperationException if the entry under this key holds something
        /// other than a string.
        /// </summary>
        public static string WorkflowComments
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(68896), resourceCulture);
            }
        }

        public static Bitmap Worksheets_16
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68929), resourceCulture);
            }
        }

        public static Bitmap Worksheets_48
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68956), resourceCulture);
            }
        }

        /// <summary>
        /// The _MF_ variant has its own key, separate from the Worksheets_16 key just above.
        /// </summary>
        public static Bitmap Worksheets_MF_16
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(68983), resourceCulture);
            }
        }

        /// <summary>
        /// This is the last text accessor in this part of the class. It follows the same GetString
        /// path under resourceCulture as the others.
        /// </summary>
        public static string WriteCommentNameBeforeAdd
        {
            get
            {
                return ResourceManager.GetString(ResourceStrings.GetString2(69016), resourceCulture);
            }
        }

        /// <summary>
        /// C# names are case-sensitive, so zip_codes_16 and Zip_codes_48 must be called with
        /// exactly the casing shown.
        /// </summary>
        public static Bitmap zip_codes_16
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(69067), resourceCulture);
            }
        }

        public static Bitmap Zip_codes_48
        {
            get
            {
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(69092), resourceCulture);
            }
        }

        /// <summary>
        /// ZipCodes reads a third, separate key, so it returns a different entry from both
        /// zip_codes_16 and Zip_codes_48.
        /// </summary>
        public static Bitmap ZipCodes
        {
            get
            {
                // Like every image getter above, this one yields null when the key is absent and
                // throws when the stored type does not match the cast.
                return (Bitmap)ResourceManager.GetObject(ResourceStrings.GetString2(69117), resourceCulture);
            }
        }
    }
}
