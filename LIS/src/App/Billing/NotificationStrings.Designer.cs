namespace App.Billing
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal class NotificationStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="This class is only meant to be opened via the VS form designer.")]
        internal NotificationStrings() { }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("A.Strings", typeof(NotificationStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string NotificationDelinquentClientButtonText {
            get {
                return ResourceManager.GetString("NotificationDelinquentClientButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationDelinquentClientTextFormat {
            get {
                return ResourceManager.GetString("NotificationDelinquentClientTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationDelinquentClientTitle {
            get {
                return ResourceManager.GetString("NotificationDelinquentClientTitle", resourceCulture);
            }
        }
        
        internal static string NotificationDelinquentPatientButtonText {
            get {
                return ResourceManager.GetString("NotificationDelinquentPatientButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationDelinquentPatientTextFormat {
            get {
                return ResourceManager.GetString("NotificationDelinquentPatientTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationDelinquentPatientTitle {
            get {
                return ResourceManager.GetString("NotificationDelinquentPatientTitle", resourceCulture);
            }
        }
        
        internal static string NotificationExpiredQCLotButtonText {
            get {
                return ResourceManager.GetString("NotificationExpiredQCLotButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationExpiredQCLotTextFormat {
            get {
                return ResourceManager.GetString("NotificationExpiredQCLotTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationExpiredQCLotTitle {
            get {
                return ResourceManager.GetString("NotificationExpiredQCLotTitle", resourceCulture);
            }
        }
        
        internal static string NotificationFailedOrderTransmissionButtonText {
            get {
                return ResourceManager.GetString("NotificationFailedOrderTransmissionButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationFailedOrderTransmissionTextFormat {
            get {
                return ResourceManager.GetString("NotificationFailedOrderTransmissionTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationFailedOrderTransmissionTitle {
            get {
                return ResourceManager.GetString("NotificationFailedOrderTransmissionTitle", resourceCulture);
            }
        }
        
        internal static string NotificationFailedRequisitionTransmissionButtonText {
            get {
                return ResourceManager.GetString("NotificationFailedRequisitionTransmissionButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationFailedRequisitionTransmissionTextFormat {
            get {
                return ResourceManager.GetString("NotificationFailedRequisitionTransmissionTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationFailedRequisitionTransmissionTitle {
            get {
                return ResourceManager.GetString("NotificationFailedRequisitionTransmissionTitle", resourceCulture);
            }
        }
        
        internal static string NotificationHubConnection {
            get {
                return ResourceManager.GetString("NotificationHubConnection", resourceCulture);
            }
        }
        
        internal static string NotificationHubError {
            get {
                return ResourceManager.GetString("NotificationHubError", resourceCulture);
            }
        }
        
        internal static string NotificationMissingInfoUpdatedButtonText {
            get {
                return ResourceManager.GetString("NotificationMissingInfoUpdatedButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationMissingInfoUpdatedTextFormat {
            get {
                return ResourceManager.GetString("NotificationMissingInfoUpdatedTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationMissingInfoUpdatedTitle {
            get {
                return ResourceManager.GetString("NotificationMissingInfoUpdatedTitle", resourceCulture);
            }
        }
        
        internal static string NotificationOrderWithPendingBillingButtonText {
            get {
                return ResourceManager.GetString("NotificationOrderWithPendingBillingButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationOrderWithPendingBillingTextFormat {
            get {
                return ResourceManager.GetString("NotificationOrderWithPendingBillingTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationOrderWithPendingBillingTitle {
            get {
                return ResourceManager.GetString("NotificationOrderWithPendingBillingTitle", resourceCulture);
            }
        }
        
        internal static string NotificationPendingCallButtonText {
            get {
                return ResourceManager.GetString("NotificationPendingCallButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationPendingCallTextFormat {
            get {
                return ResourceManager.GetString("NotificationPendingCallTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationPendingCallTitle {
            get {
                return ResourceManager.GetString("NotificationPendingCallTitle", resourceCulture);
            }
        }
        
        internal static string NotificationPendingCollectionLetterButtonText {
            get {
                return ResourceManager.GetString("NotificationPendingCollectionLetterButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationPendingCollectionLetterTextFormat {
            get {
                return ResourceManager.GetString("NotificationPendingCollectionLetterTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationPendingCollectionLetterTitle {
            get {
                return ResourceManager.GetString("NotificationPendingCollectionLetterTitle", resourceCulture);
            }
        }
        
        internal static string NotificationPendingOnlinePaymentButtonText {
            get {
                return ResourceManager.GetString("NotificationPendingOnlinePaymentButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationPendingOnlinePaymentTextFormat {
            get {
                return ResourceManager.GetString("NotificationPendingOnlinePaymentTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationPendingOnlinePaymentTitle {
            get {
                return ResourceManager.GetString("NotificationPendingOnlinePaymentTitle", resourceCulture);
            }
        }
        
        internal static string NotificationTATViolationButtonText {
            get {
                return ResourceManager.GetString("NotificationTATViolationButtonText", resourceCulture);
            }
        }
        
        internal static string NotificationTATViolationTextFormat {
            get {
                return ResourceManager.GetString("NotificationTATViolationTextFormat", resourceCulture);
            }
        }
        
        internal static string NotificationTATViolationTitle {
            get {
                return ResourceManager.GetString("NotificationTATViolationTitle", resourceCulture);
            }
        }
    }
}
