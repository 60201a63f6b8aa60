namespace LIS.Properties {
    public partial class Resources {
        public static string FixLengthFieldCustom {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(38675), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap flag {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(38716), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string FlagMessage {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(38725), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap Folder_Time {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(38748), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap For_the_transmission_logs {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(38771), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap force_reset {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(38822), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string ForceCommentsOfCriticalResults {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(38845), resourceCulture);
            }
        }
        public static string ForceCommentsOfReleasedResultChange {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(38906), resourceCulture);
            }
        }
        public static string ForceCommentsOfResultWithUpdatedAddInfo {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(38977), resourceCulture);
            }
        }
        public static string FormatClientEmailDestinationCode {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39056), resourceCulture);
            }
        }
        public static string FormatClientFaxDestinationCode {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39121), resourceCulture);
            }
        }
        public static string FormatHangfireAutovalidationJobName {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39182), resourceCulture);
            }
        }
        public static string FormatterOrderRequisitionUnableSaveChanges {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39253), resourceCulture);
            }
        }
        public static string FormRelationSelectCallRulesContacts {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39338), resourceCulture);
            }
        }
        public static string FormRelationSelectCallRulesPhysicians {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39409), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap FullScreen {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(39484), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap General_settigns_48 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(39505), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap General_Settings {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(39544), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string GoogleDriverServiceFail {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39577), resourceCulture);
            }
        }
        public static string GoogleServiceCredentialNotFound {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39624), resourceCulture);
            }
        }
        public static string GridEntitiesActiveText {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39687), resourceCulture);
            }
        }
        public static string GridEntitiesAllText {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39732), resourceCulture);
            }
        }
        public static string GridEntitiesEmptyCollectionValue {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39771), resourceCulture);
            }
        }
        public static string GridEntitiesInactiveText {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39836), resourceCulture);
            }
        }
        public static string GridEntitiesShortActiveText {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39885), resourceCulture);
            }
        }
        public static string GridEntitiesShortInactiveText {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39940), resourceCulture);
            }
        }
        public static string GridSelectedRowColor {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(39999), resourceCulture);
            }
        }
        public static string HangfireAdditionalCopyJob {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40040), resourceCulture);
            }
        }
        public static string HangfireAdditionalCopyJobCronExpr {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40091), resourceCulture);
            }
        }
        public static string HangfireInvoiceCollectionLetterJob {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40158), resourceCulture);
            }
        }
        public static string HangfireInvoiceCollectionLetterJobCronExpr {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40227), resourceCulture);
            }
        }
        public static string HangfireInvoicePastDueJob {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40312), resourceCulture);
            }
        }
        public static string HangfireInvoicePastDueJobCronExpr {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40363), resourceCulture);
            }
        }
        public static string HangfireStandingOrderJobDaily {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40430), resourceCulture);
            }
        }
        public static string HangfireStandingOrderJobDailyCronExpr {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40489), resourceCulture);
            }
        }
        public static string HangfireStandingOrderJobExpired {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40564), resourceCulture);
            }
        }
        public static string HangfireStandingOrderJobExpiredCronExpr {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40627), resourceCulture);
            }
        }
        public static string HangfireStandingOrderJobMonthly {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40706), resourceCulture);
            }
        }
        public static string HangfireStandingOrderJobMonthlyCronExpr {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40769), resourceCulture);
            }
        }
        public static string HangfireStandingOrderJobWeekly {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40848), resourceCulture);
            }
        }
        public static string HangfireStandingOrderJobWeeklyCronExpr {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(40909), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap Help {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(40986), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Help_48 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(40995), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string Hl7CreatedShortly {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41010), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap HLiteSml {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41045), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Hub_settings {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41062), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Icon Icon {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41087), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        public static System.Drawing.Bitmap iconImg {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41096), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string IfResultRequiredWhenValueSelected {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41111), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap Import {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41178), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Import_Results_16 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41191), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Import_Results_48 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41226), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string ImportedPaymentsPendingAlert {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41261), resourceCulture);
            }
        }
        public static string ImportReferenceLabWithoutTestMsg {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41318), resourceCulture);
            }
        }
        public static string InactiveClientCancellationReasonCode {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41383), resourceCulture);
            }
        }
        public static string IncludingTest {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41456), resourceCulture);
            }
        }
        public static string IncompleteData {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41483), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap info_icon_16 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41512), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string InfoClientIntegrationNASetting {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41537), resourceCulture);
            }
        }
        public static string InfoClientIntegrationSaveBefore {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41598), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap Information {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41661), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap information_img22x20 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41684), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap inquiry_img {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41725), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string InquiryInvalidOrderSelection {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41748), resourceCulture);
            }
        }
        public static string InquiryRequiredReleasedTest {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(41805), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap Instruments_16 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41860), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Instruments_48 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41889), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Insurance_billing_16 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41918), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Insurance_billing_48 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(41959), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string InsuranceIdMinimumLength {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42000), resourceCulture);
            }
        }
        public static byte[] integrations_svg {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(42049), resourceCulture);
                return ((byte[])(obj));
            }
        }
        public static System.Drawing.Bitmap Interface_results_16 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(42082), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static System.Drawing.Bitmap Interface_Results_48 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(42123), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string InterfaceResultChangeReleased {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42164), resourceCulture);
            }
        }
        public static string InterfaceResults {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42223), resourceCulture);
            }
        }
        public static System.Drawing.Bitmap InterfaceResults_img128 {
            get {
                object obj = ResourceManager.GetObject(App.Billing.ResourceStrings.GetString2(42256), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        public static string InterfaceResultUpdateRunConfirmationQuestion {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42303), resourceCulture);
            }
        }
        public static string InterfaceStandardReRunChange {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42392), resourceCulture);
            }
        }
        public static string InterfaceStandardUnreportableResults {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42449), resourceCulture);
            }
        }
        public static string InternalComments {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42522), resourceCulture);
            }
        }
        public static string IntPropertyRequired {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42555), resourceCulture);
            }
        }
        public static string InvalidAccessError {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42594), resourceCulture);
            }
        }
        public static string InvalidAdjustAmount {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42631), resourceCulture);
            }
        }
        public static string InvalidAdjustAmountByBilled {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42670), resourceCulture);
            }
        }
        public static string InvalidAmountAlert {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42725), resourceCulture);
            }
        }
        public static string InvalidApplyPaymentMessage {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42762), resourceCulture);
            }
        }
        public static string InvalidBlanckRequisitionTestCount {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42815), resourceCulture);
            }
        }
        public static string InvalidClinicalRange {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42882), resourceCulture);
            }
        }
        public static string InvalidConcurrenceCreditAlert {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42923), resourceCulture);
            }
        }
        public static string InvalidCreditAmount {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(42982), resourceCulture);
            }
        }
        public static string InvalidCreditBalance {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43021), resourceCulture);
            }
        }
        public static string InvalidCreditRefund {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43062), resourceCulture);
            }
        }
        public static string InvalidDestinationType {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43101), resourceCulture);
            }
        }
        public static string InvalidEditInvoiceVoidedMessage {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43146), resourceCulture);
            }
        }
        public static string InvalidEmailAlert {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43209), resourceCulture);
            }
        }
        public static string InvalidEmptyIcdAddress {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43244), resourceCulture);
            }
        }
        public static string InvalidFileName {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43289), resourceCulture);
            }
        }
        public static string InvalidIcdAddress {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43320), resourceCulture);
            }
        }
        public static string InvalidInsurancePayment {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43355), resourceCulture);
            }
        }
        public static string InvalidInvoiceBillTo {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43402), resourceCulture);
            }
        }
        public static string InvalidInvoiceDestination {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43443), resourceCulture);
            }
        }
        public static string InvalidInvoicePatientClient {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43494), resourceCulture);
            }
        }
        public static string InvalidInvoiceToInsurance {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43549), resourceCulture);
            }
        }
        public static string InvalidIxteVoURLSetting {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43600), resourceCulture);
            }
        }
        public static string InvalidLocacion {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43653), resourceCulture);
            }
        }
        public static string InvalidNPIAlert {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43684), resourceCulture);
            }
        }
        public static string InvalidOrderToBill {
            get {
                return ResourceManager.GetString(App.Billing.ResourceStrings.GetString2(43715), resourceCulture);
            }
        }
    }
}
