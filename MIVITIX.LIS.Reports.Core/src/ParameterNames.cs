/*
 * Holds the report parameter names as string constants, so builders, proxies and report
 * definitions can refer to one shared spelling instead of repeating literals.
 */
namespace MIVITIX.LIS.Reports.Core
{
    public static class ParameterNames
    {
        /// <summary>
        /// Being const, each value is compiled into every assembly that uses it, so changing a
        /// value takes effect there only after those assemblies are rebuilt.
        /// </summary>
        public const string DefaultLaboratoryResult = "DefaultLaboratoryResult";
        public const string FooterDescription = "FooterDescription";
        public const string IncludeOnlinePaymentURL = "IncludeOnlinePaymentURL";
        public const string OnlinePaymentURL = "OnlinePaymentURL";
        public const string SecretCode = "SecretCode";
        public const string Logo = "Logo";
        public const string Fax = "Fax";
        public const string Phone = "Phone";
        public const string Email = "Email";
        public const string Address = "Address";
        public const string Url = "Url";
        /// <summary>
        /// The identifier differs from its value; the string, not the C# name, is the key that is
        /// passed on.
        /// </summary>
        public const string AbnormalResult = "AbnormalResultCaption";
        public const string NormalResult = "NormalResultCaption";
        public const string LabnamCoverPage = "LabnamCoverPage";
        public const string LabnamHeader = "LabnamHeader";
        public const string BillingEmail = "BillingEmail";
        public const string BillingPhone = "BillingPhone";
        public const string BillingFax = "BillingFax";
        public const string CoverPageName = "CoverPageName";
        public const string CompanyLogoAlignment = "CompanyLogoAlignment";
        /// <summary>
        /// The identifier and value share this exact spelling, so callers must use it as written.
        /// </summary>
        public const string TITLEIMAGEALIGTNAMENT = "TITLEIMAGEALIGTNAMENT";

        public const string HeaderAddressAlign = "HeaderAddressAlign";
        public const string LogoBlankrequisition = "LogoBlankrequisition";
        public const string LabResultCustomId = "LabResultCustomId";
        public const string LabResultFaxCustomId = "LabResultFaxCustomId";
        public const string RequisitionCustomId = "RequisitionCustomId";
        /// <summary>
        /// The identifier starts lowercase but its value starts with a capital, like the other
        /// custom-id keys.
        /// </summary>
        public const string requisitionFaxCustomId = "RequisitionFaxCustomId";
        public const string AttentionTo = "AttentionTo";
        public const string AttentionComment = "AttentionComment";

        public const string FooterParam = "FooterParam";

        /// <summary>
        /// ConsistentResult and InConsistentResult form a pair of keys, as do NormalResult and
        /// AbnormalResult above.
        /// </summary>
        public const string ConsistentResult = "ConsistentResult";
        public const string InConsistentResult = "InConsistentResult";
        public const string PaddingLeftLogo = "PaddingLeftLogo";

        public const string PaddingTopLogo = "PaddingTopLogo";

        /// <summary>
        /// Only the key names are defined here; the values passed under these keys are set by
        /// callers.
        /// </summary>
        public const string ShowCollectionTime = "ShowCollectionTime";

        public const string HideLabTech = "HideLabTech";

        public const string IsCritical = "IsCritical";
        public const string RxVerificationInconsistent = "RxVerificationInconsistent";
        public const string PresumptiveResult = "PresumptiveResult";
    }
}
