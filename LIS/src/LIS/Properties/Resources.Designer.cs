namespace LIS.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public partial class Resources
    {
        private static global::System.Resources.ResourceManager cachedResourceManager;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(cachedResourceManager, null)))
                {
                    cachedResourceManager = new global::System.Resources.ResourceManager(global::App.Billing.ResourceStrings.GetString2(23583), typeof(Resources).Assembly);
                }
                return cachedResourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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
        
        public static global::System.Drawing.Bitmap _2023_Spin_1s_200px
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23632), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ABN
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23671), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ABN_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23678), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ABN_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23691), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ABN_for_orders_and_requisitions
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23704), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ABN16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23767), resourceCulture)));
            }
        }
        
        public static string AbnAlertInsert
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(23778), resourceCulture);
            }
        }
        
        public static string AbnAlertRequisitionToOrder
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(23807), resourceCulture);
            }
        }
        
        public static string AbnAlertUpdate
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(23860), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap About_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23889), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap About_MIVITIX_LIS
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23906), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Acc_with_available_credit
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23933), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Access
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23984), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Account
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(23997), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Account_merge_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(24012), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Account_merge_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(24045), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap AccountManagement
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(24078), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Add
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(24113), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Add404040
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(24120), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap addCopies_img15
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(24139), resourceCulture)));
            }
        }
        
        public static string AddEntityFailed
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24170), resourceCulture);
            }
        }
        
        public static string AddingInactiveEntityFromGlassControl
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24201), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Additional_fees_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(24274), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Additional_fees_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(24311), resourceCulture)));
            }
        }
        
        public static string AdditionalCopiesControlAlertNoTransmission
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24348), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesDefaultEmailBody
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24433), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesForm_FormatOrderStatus_Enable
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24498), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesForm_FormatOrderStatus_Resend
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24589), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesForm_FormatOrderStatus_Retry
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24680), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesForm_FormatOrderStatus_Send
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24769), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesFormCancelState
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24856), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesFormFailedText
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24919), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesFormPendingState
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(24980), resourceCulture);
            }
        }
        
        public static string AdditionalCopiesFormSentText
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25045), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap AdditionalFee
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25102), resourceCulture)));
            }
        }
        
        public static string AdjusmentGreaterBalance
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25129), resourceCulture);
            }
        }
        
        public static string AdjusmentGreaterThanBalance
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25176), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap adjustment_codes_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25231), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap adjustment_codes_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25270), resourceCulture)));
            }
        }
        
        public static string AdobePdfExtension
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25309), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap ajax_loader
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25344), resourceCulture)));
            }
        }
        
        public static string AlertRemoveItems
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25367), resourceCulture);
            }
        }
        
        public static string AlertWaivedcharges
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25400), resourceCulture);
            }
        }
        
        public static string AllEntitiesInactives
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25437), resourceCulture);
            }
        }
        
        public static string AllPatients
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25478), resourceCulture);
            }
        }
        
        public static string AllPatientsSelectedUnits
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25501), resourceCulture);
            }
        }
        
        public static string AllPhysicians
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25550), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Alpha_Result_Entry_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25577), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Alpha_Result_Release_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25620), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Alpha_Results_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25667), resourceCulture)));
            }
        }
        
        public static string AlreadyConvertedRequisitonAlert
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25700), resourceCulture);
            }
        }
        
        public static string AmountConcurrenceProblemAlert
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25763), resourceCulture);
            }
        }
        
        public static string AmountGreaterCredits
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25822), resourceCulture);
            }
        }
        
        public static string AnotherEntityWithSameFieldsCombination
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(25863), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Antibiotic_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25940), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Antibiotic_group_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(25967), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Antibiotic_groups_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26006), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Antibiotic_img16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26047), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Antibiotics_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26080), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap AOE3
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26109), resourceCulture)));
            }
        }
        
        public static string AOENotificationCaption
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26118), resourceCulture);
            }
        }
        
        public static string AOENotificationDescription
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26163), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap AOEs_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26216), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap AOEs_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26231), resourceCulture)));
            }
        }
        
        public static string ApplicationInstanceMessageBody
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26246), resourceCulture);
            }
        }
        
        public static string ApplicationInstanceMessageTitle
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26307), resourceCulture);
            }
        }
        
        public static string ApplyingRules
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26370), resourceCulture);
            }
        }
        
        public static string AreYouSureCorrectDate
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26397), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap arrow_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26440), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ArrowDown_img16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26457), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ArrowLeft
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26488), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ArrowRight
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26507), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap ArrowUp_img16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26528), resourceCulture)));
            }
        }
        
        public static string AtLeastOneDestinationIsRequired
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26555), resourceCulture);
            }
        }
        
        public static string AtLeastOneItemOnTheList
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26618), resourceCulture);
            }
        }
        
        public static string AtLeastOnePatientAlert
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26665), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Attachment
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26710), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap attorneys_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26731), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Attorneys_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26756), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Audit
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(16023), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap audit_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26781), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Audit_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26798), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Audit_icon_16x16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26815), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Audit_m
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26848), resourceCulture)));
            }
        }
        
        public static string AuditAlertRemove
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26863), resourceCulture);
            }
        }
        
        public static string AuditDetailsAlertNoDataRowSelected
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(26896), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Auto_validation_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(26965), resourceCulture)));
            }
        }
        
        public static string AutomayicDistributeMessage
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(27002), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Autovalidation_rules_48
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27055), resourceCulture)));
            }
        }
        
        public static string AutovalidationRuleIntervalAlert
        {
            get
            {
                return ResourceManager.GetString(global::App.Billing.ResourceStrings.GetString2(27102), resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Back
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27165), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Back_Dark
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27174), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Back_Tall
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27193), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Back_Tall_Dark
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27212), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap bar_graph
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27241), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap barcode_16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27260), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap Barcode_img16
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27281), resourceCulture)));
            }
        }
        
        public static global::System.Drawing.Bitmap barcode_scanner
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject(global::App.Billing.ResourceStrings.GetString2(27308), resourceCulture)));
            }
        }
    }
}
