/*
 * Holds the names of stored settings as public static strings and groups them into lists for
 * report text, logo and address offsets, binary images, email, general documents, billing,
 * toxicology and result info. Each getter builds a new list on every call, so a caller can change
 * what it receives without affecting other callers. The fields are mutable statics rather than
 * constants, so reassigning one changes the string later calls return, while lists already built
 * keep the old value. The RingCentral, SMTP and fax method keys are not in any group.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.Shared.Enums
{
    public static class SettingKeys
    {
        /// <summary>
        /// Control Autovalidation rule used or not [OBSOLETED]
        /// </summary>
        public static AutoValidationSettingValue AutovalidationRuleSetting = AutoValidationSettingValue.EnableAutovalidationRule;
        /// <summary>
        /// The value strings are written out by hand, not derived from the field names; for
        /// example, DocumentBillingPath maps to "DocumentBilling Path". Use the literal value, not
        /// a string built from the field name.
        /// </summary>
        public static string ReportsAddress = "Reports Address";
        public static string ReportsFax = "Reports Fax";
        public static string ReportsPhone = "Reports Phone";
        public static string ReportsUrl = "Reports Url";
        public static string ReportsFooter = "Reports Footer";
        public static string ReportsLogo = "Reports Logo";
        public static string ReportsLabNameHeader = "Reports Lab Name Header";
        public static string ReportsCoverPageName = "Reports Cover Page Name";
        public static string ReportsBillingEmailAccount = "Reports Billing Email Account";
        public static string ReportsBillingPhone = "Reports Billing Phone";
        public static string ReportsBillingFax = "Reports Billing Fax";
        public static string ReportsResultDefault = "Reports Result Default";
        public static string ReportsResultAddressAlign = "Reports Result Address Align";
        /// <summary>
        /// These two keys also appear in GetToxicologySettingKeys, so one key can belong to more
        /// than one group.
        /// </summary>
        public static string ReportsConsistentResultToxicology = "Reports Consistent Result Toxicology";
        public static string ReportsInConsistentResultToxicology = "Reports Inconsistent Result Toxicology";
        public static string ReportsPaddingLeftLogo = "Reports Padding Left Logo";
        public static string ReportsPaddingTopLogo = "Reports Padding Top Logo";
        public static string ReportsPaddingTopAddress = "Reports Padding Top Address";
        public static string ReportsPaddingLeftAddress = "Reports Padding Left Address";
        /// <summary>
        /// The field names end in Notification, but the values drop that word, so "Email Stat" is
        /// the key for EmailStatNotification.
        /// </summary>
        public static string EmailStatNotification = "Email Stat";
        public static string EmailTimeTestNotification = "Email Time Test";
        public static string EmailStandingOrderNotification = "Email Standing Order";
        public static string EmailCollectedRequisitionNotification = "Email Collected Requisition";
        public static string EmailMaster = "Email Master";
        public static string EmailHeaderNotification = "Email Header";
        public static string DocumentPath = "Document Path";
        public static string DocumentBillingPath = "DocumentBilling Path";
        public static string AutomaticDocumentPerOrder = "Automatic Document Per Order";
        public static string AllowWebAccessAutomaticDocumentPerOrder = "Allow Web Access Automatic Document";
        public static string AutoMarkDocumentAsExportableRule = "Auto Mark Document As Exportable By Code Rule";
        public static string AllowCriticalResultAdditionalInfo = "Allow Critical Result AdditionalInfo";
        public static string MaximumDXsAllowedPerInvoice = "Maximum DXs Allowed per Invoice";
        public static string BillingHL7BillingExportMode = "Billing HL7 Export Mode";
        public static string IncludeUrlOnlinePayments = "Include URL Online Payments Report";
        public static string UrlOnlinePayments = "URL Online Payments";
        public static string HpePrintDomain = "HpePrintDomain";
        public static string ReportsLogoBlankRequisition = "Reports Logo Blank Requisition";
        /// <summary>
        /// From here on, each value has no spaces and matches its field name exactly.
        /// </summary>
        public static string TransmissionIntegrations = "TransmissionIntegrations";
        /// <summary>
        /// These credentials and the SMTP keys are not returned by any group method, so they can be
        /// reached only through these fields.
        /// </summary>
        public static string RingCentralClientId = "RingCentralClientId";
        public static string RingCentralClientSecret = "RingCentralClientSecret";
        public static string RingCentralAccount = "RingCentralAccount";
        public static string RingCentralPassword = "RingCentralPassword";
        public static string RingCentralProductionEnvironment = "RingCentralProductionEnvironment";
        public static string SmtpHost = "SmtpHost";
        public static string SmtpPort = "SmtpPort";
        public static string SmtpUsername = "SmtpUsername";
        public static string SmtpPassword = "SmtpPassword";
        public static string SmtpSsl = "SmtpSsl";
        public static string AdditionalCopiesDefaultFaxMethod = "AdditionalCopiesDefaultFaxMethod";
        public static string ReportRulesDefaultFaxMethod = "ReportRulesDefaultFaxMethod";

        /// <summary>
        /// The order differs from the declarations: ReportsResultAddressAlign comes before
        /// ReportsResultDefault. ReportsLogo is left out and returned with the binary keys instead.
        /// </summary>
        public static List<string> GetReportsStringSettingKeys() =>
            new List<string>
            {
                ReportsAddress, ReportsFax, ReportsPhone, ReportsUrl, ReportsFooter, ReportsLabNameHeader, ReportsCoverPageName, ReportsBillingEmailAccount, ReportsBillingPhone,
                ReportsBillingFax, ReportsResultAddressAlign, ReportsResultDefault, ReportsConsistentResultToxicology, ReportsInConsistentResultToxicology
            };

        /// <summary>
        /// The four padding offsets used to place the report logo and address.
        /// </summary>
        public static List<string> GetReportLocationSettingKeys() =>
            new List<string>
            {
                ReportsPaddingLeftLogo, ReportsPaddingTopLogo, ReportsPaddingTopAddress, ReportsPaddingLeftAddress
            };

        /// <summary>
        /// Keys whose values are binary images rather than text.
        /// </summary>
        public static List<string> GetReportsBinarySettingKeys() =>
            new List<string>
            {
                ReportsLogo, ReportsLogoBlankRequisition
            };

        public static List<string> GetEmailStringSettingKeys() =>
            new List<string>
            {
                EmailStatNotification, EmailTimeTestNotification, EmailStandingOrderNotification, EmailCollectedRequisitionNotification, EmailMaster, EmailHeaderNotification
            };

        /// <summary>
        /// The five document-related keys; DocumentBillingPath comes fourth here, not in its
        /// declaration order.
        /// </summary>
        public static List<string> GetGeneralStringSettingKeys() =>
            new List<string>
            {
                DocumentPath, AutomaticDocumentPerOrder, AllowWebAccessAutomaticDocumentPerOrder, DocumentBillingPath, AutoMarkDocumentAsExportableRule
            };

        /// <summary>
        /// Declared as IEnumerable but built as a new List; callers that need list methods must
        /// copy the result.
        /// </summary>
        public static IEnumerable<string> GetBillingSettingKeys() =>
            new List<string>
            {
                MaximumDXsAllowedPerInvoice, BillingHL7BillingExportMode, IncludeUrlOnlinePayments, UrlOnlinePayments
            };

        public static IEnumerable<string> GetToxicologySettingKeys() =>
            new List<string>
            {
                ReportsConsistentResultToxicology, ReportsInConsistentResultToxicology
            };

        /// <summary>
        /// Returns a list of one key, so callers can treat this group the same way as the others.
        /// </summary>
        public static IEnumerable<string> GetResultAdditionalInfoKeys() =>
            new List<string>
            {
                AllowCriticalResultAdditionalInfo
            };
    }
}
