namespace LIS.Properties {
    public partial class Resources {

        public static string InvalidPassword {
            get {
                return ResourceManager.GetString("InvalidPassword", resourceCulture);
            }
        }
        
        public static string InvalidPatientAddressForBilling {
            get {
                return ResourceManager.GetString("InvalidPatientAddressForBilling", resourceCulture);
            }
        }
        
        public static string InvalidPayment {
            get {
                return ResourceManager.GetString("InvalidPayment", resourceCulture);
            }
        }
        
        public static string InvalidPaymentRefund {
            get {
                return ResourceManager.GetString("InvalidPaymentRefund", resourceCulture);
            }
        }
        
        public static string InvalidRefundAmount {
            get {
                return ResourceManager.GetString("InvalidRefundAmount", resourceCulture);
            }
        }
        
        public static string InvalidRequisitionHistoryStatusAlert {
            get {
                return ResourceManager.GetString("InvalidRequisitionHistoryStatusAlert", resourceCulture);
            }
        }
        
        public static string InvalidUnvoidPerDiemAlert {
            get {
                return ResourceManager.GetString("InvalidUnvoidPerDiemAlert", resourceCulture);
            }
        }
        
        public static string InvalidURL {
            get {
                return ResourceManager.GetString("InvalidURL", resourceCulture);
            }
        }
        
        public static string InvalidZipCodeFormatError {
            get {
                return ResourceManager.GetString("InvalidZipCodeFormatError", resourceCulture);
            }
        }
        
        public static string InvoiceCanceledTestAlert {
            get {
                return ResourceManager.GetString("InvoiceCanceledTestAlert", resourceCulture);
            }
        }
        
        public static string InvoiceClientCanceledTestAlert {
            get {
                return ResourceManager.GetString("InvoiceClientCanceledTestAlert", resourceCulture);
            }
        }
        
        public static string InvoiceConcurrence {
            get {
                return ResourceManager.GetString("InvoiceConcurrence", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap InvoiceImg {
            get {
                object obj = ResourceManager.GetObject("InvoiceImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string InvoiceInsuranceClientColumnTooltipFormat {
            get {
                return ResourceManager.GetString("InvoiceInsuranceClientColumnTooltipFormat", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap InvoicePerdiem {
            get {
                object obj = ResourceManager.GetObject("InvoicePerdiem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string InvoicePerdiemPriceCero {
            get {
                return ResourceManager.GetString("InvoicePerdiemPriceCero", resourceCulture);
            }
        }
        
        public static string InvoiceRejectionReport {
            get {
                return ResourceManager.GetString("InvoiceRejectionReport", resourceCulture);
            }
        }
        
        public static string InvoiceRejectionReportMessage {
            get {
                return ResourceManager.GetString("InvoiceRejectionReportMessage", resourceCulture);
            }
        }
        
        public static string InvoiceSentToPayerAlert {
            get {
                return ResourceManager.GetString("InvoiceSentToPayerAlert", resourceCulture);
            }
        }
        
        public static string InvoicesExportEDISuccess {
            get {
                return ResourceManager.GetString("InvoicesExportEDISuccess", resourceCulture);
            }
        }
        
        public static string InvoicesInERAFile {
            get {
                return ResourceManager.GetString("InvoicesInERAFile", resourceCulture);
            }
        }
        
        public static string InvoicesInERAFileIgnored {
            get {
                return ResourceManager.GetString("InvoicesInERAFileIgnored", resourceCulture);
            }
        }
        
        public static string InvoiceValidatorAlert {
            get {
                return ResourceManager.GetString("InvoiceValidatorAlert", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap ItalSml {
            get {
                object obj = ResourceManager.GetObject("ItalSml", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ItemGeneratorRequiredIfCombo {
            get {
                return ResourceManager.GetString("ItemGeneratorRequiredIfCombo", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Jeringa_img124 {
            get {
                object obj = ResourceManager.GetObject("Jeringa_img124", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap LabelFormat_img16 {
            get {
                object obj = ResourceManager.GetObject("LabelFormat_img16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LabelFormatPatient {
            get {
                return ResourceManager.GetString("LabelFormatPatient", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Labels_16 {
            get {
                object obj = ResourceManager.GetObject("Labels_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Labels_48 {
            get {
                object obj = ResourceManager.GetObject("Labels_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Left {
            get {
                object obj = ResourceManager.GetObject("Left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Left_Narrow {
            get {
                object obj = ResourceManager.GetObject("Left_Narrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap LeftEnd {
            get {
                object obj = ResourceManager.GetObject("LeftEnd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap License_info_48 {
            get {
                object obj = ResourceManager.GetObject("License_info_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap license_information_16 {
            get {
                object obj = ResourceManager.GetObject("license_information_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap License_settings_48 {
            get {
                object obj = ResourceManager.GetObject("License_settings_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LicenseBillingFail {
            get {
                return ResourceManager.GetString("LicenseBillingFail", resourceCulture);
            }
        }
        
        public static string LicenseChange {
            get {
                return ResourceManager.GetString("LicenseChange", resourceCulture);
            }
        }
        
        public static string LicenseInformation {
            get {
                return ResourceManager.GetString("LicenseInformation", resourceCulture);
            }
        }
        
        public static string LicenseInformationFail {
            get {
                return ResourceManager.GetString("LicenseInformationFail", resourceCulture);
            }
        }
        
        public static string LicenseInvalid {
            get {
                return ResourceManager.GetString("LicenseInvalid", resourceCulture);
            }
        }
        
        public static string LicenseInvalidFeatureMessage {
            get {
                return ResourceManager.GetString("LicenseInvalidFeatureMessage", resourceCulture);
            }
        }
        
        public static string LicenseKey {
            get {
                return ResourceManager.GetString("LicenseKey", resourceCulture);
            }
        }
        
        public static string LicenseKeyFail {
            get {
                return ResourceManager.GetString("LicenseKeyFail", resourceCulture);
            }
        }
        
        public static string LicenseKeySuccess {
            get {
                return ResourceManager.GetString("LicenseKeySuccess", resourceCulture);
            }
        }
        
        public static string LicensePurchaseLink {
            get {
                return ResourceManager.GetString("LicensePurchaseLink", resourceCulture);
            }
        }
        
        public static string LicenseRequest {
            get {
                return ResourceManager.GetString("LicenseRequest", resourceCulture);
            }
        }
        
        public static string LicenseServerConnection {
            get {
                return ResourceManager.GetString("LicenseServerConnection", resourceCulture);
            }
        }
        
        public static string LicenseServerConnectionFail {
            get {
                return ResourceManager.GetString("LicenseServerConnectionFail", resourceCulture);
            }
        }
        
        public static string LicenseServerConnectionSuccessfull {
            get {
                return ResourceManager.GetString("LicenseServerConnectionSuccessfull", resourceCulture);
            }
        }
        
        public static string LicenseServerSetValidLicenseFail {
            get {
                return ResourceManager.GetString("LicenseServerSetValidLicenseFail", resourceCulture);
            }
        }
        
        public static string LicenseServerSetValidLicenseSuccess {
            get {
                return ResourceManager.GetString("LicenseServerSetValidLicenseSuccess", resourceCulture);
            }
        }
        
        public static string LicenseValidation {
            get {
                return ResourceManager.GetString("LicenseValidation", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Ixtevo_settings {
            get {
                object obj = ResourceManager.GetObject("Ixtevo_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Life_stages_16 {
            get {
                object obj = ResourceManager.GetObject("Life_stages_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Life_stages_48 {
            get {
                object obj = ResourceManager.GetObject("Life_stages_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string IxteVoReportSendingError {
            get {
                return ResourceManager.GetString("IxteVoReportSendingError", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Light_Bell {
            get {
                object obj = ResourceManager.GetObject("Light_Bell", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Light_Reload {
            get {
                object obj = ResourceManager.GetObject("Light_Reload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Linked_icon {
            get {
                object obj = ResourceManager.GetObject("Linked_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Linked_icon_16 {
            get {
                object obj = ResourceManager.GetObject("Linked_icon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LISCaption {
            get {
                return ResourceManager.GetString("LISCaption", resourceCulture);
            }
        }
        
        public static string ListTemplate {
            get {
                return ResourceManager.GetString("ListTemplate", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap load_requisition_red {
            get {
                object obj = ResourceManager.GetObject("load_requisition_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap loader {
            get {
                object obj = ResourceManager.GetObject("loader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LoadingABNSettings {
            get {
                return ResourceManager.GetString("LoadingABNSettings", resourceCulture);
            }
        }
        
        public static string LoadingAccountLicenses {
            get {
                return ResourceManager.GetString("LoadingAccountLicenses", resourceCulture);
            }
        }
        
        public static string LoadingAccountProfiles {
            get {
                return ResourceManager.GetString("LoadingAccountProfiles", resourceCulture);
            }
        }
        
        public static string LoadingCharges {
            get {
                return ResourceManager.GetString("LoadingCharges", resourceCulture);
            }
        }
        
        public static string LoadingComments {
            get {
                return ResourceManager.GetString("LoadingComments", resourceCulture);
            }
        }
        
        public static string LoadingOrders {
            get {
                return ResourceManager.GetString("LoadingOrders", resourceCulture);
            }
        }
        
        public static string LoadingTests {
            get {
                return ResourceManager.GetString("LoadingTests", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap loadRequisition_img18x17 {
            get {
                object obj = ResourceManager.GetObject("loadRequisition_img18x17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LocationActiveAlert {
            get {
                return ResourceManager.GetString("LocationActiveAlert", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Locations_16 {
            get {
                object obj = ResourceManager.GetObject("Locations_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Locations_48 {
            get {
                object obj = ResourceManager.GetObject("Locations_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap LockOpen {
            get {
                object obj = ResourceManager.GetObject("LockOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string LoginErrorOnlyOneRemoteConnection {
            get {
                return ResourceManager.GetString("LoginErrorOnlyOneRemoteConnection", resourceCulture);
            }
        }
        
        public static string LogoSettingFormErrorResizeLogo {
            get {
                return ResourceManager.GetString("LogoSettingFormErrorResizeLogo", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Logs {
            get {
                object obj = ResourceManager.GetObject("Logs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap LOINC_codes_16 {
            get {
                object obj = ResourceManager.GetObject("LOINC_codes_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap LOINC_codes_48 {
            get {
                object obj = ResourceManager.GetObject("LOINC_codes_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Lot_16 {
            get {
                object obj = ResourceManager.GetObject("Lot_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Lots_48 {
            get {
                object obj = ResourceManager.GetObject("Lots_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Mail_Settings {
            get {
                object obj = ResourceManager.GetObject("Mail_Settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ManagementReportCenter {
            get {
                return ResourceManager.GetString("ManagementReportCenter", resourceCulture);
            }
        }
        
        public static string MandatoryInvoicePaymentComment {
            get {
                return ResourceManager.GetString("MandatoryInvoicePaymentComment", resourceCulture);
            }
        }
        
        public static string ManuallyCreatedMessage {
            get {
                return ResourceManager.GetString("ManuallyCreatedMessage", resourceCulture);
            }
        }
        
        public static string MarkABNSent {
            get {
                return ResourceManager.GetString("MarkABNSent", resourceCulture);
            }
        }
        
        public static string MarkABNSigned {
            get {
                return ResourceManager.GetString("MarkABNSigned", resourceCulture);
            }
        }
        
        public static string MarkABNUnsent {
            get {
                return ResourceManager.GetString("MarkABNUnsent", resourceCulture);
            }
        }
        
        public static string MarkAsSentAlert {
            get {
                return ResourceManager.GetString("MarkAsSentAlert", resourceCulture);
            }
        }
        
        public static string MarkAsUnsentAlert {
            get {
                return ResourceManager.GetString("MarkAsUnsentAlert", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Mass_review_and_release {
            get {
                object obj = ResourceManager.GetObject("Mass_review_and_release", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string MassiveBillingInfoUpdate {
            get {
                return ResourceManager.GetString("MassiveBillingInfoUpdate", resourceCulture);
            }
        }
        
        public static string MassResultEntryText {
            get {
                return ResourceManager.GetString("MassResultEntryText", resourceCulture);
            }
        }
        
        public static string MasterFilesAreaGroup {
            get {
                return ResourceManager.GetString("MasterFilesAreaGroup", resourceCulture);
            }
        }
        
        public static string MathFormula {
            get {
                return ResourceManager.GetString("MathFormula", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap maximize_16 {
            get {
                object obj = ResourceManager.GetObject("maximize_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string MaxLengthFieldCustom {
            get {
                return ResourceManager.GetString("MaxLengthFieldCustom", resourceCulture);
            }
        }
        
        public static string MaxPageSizeAlert {
            get {
                return ResourceManager.GetString("MaxPageSizeAlert", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Media_Play {
            get {
                object obj = ResourceManager.GetObject("Media_Play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Medication {
            get {
                object obj = ResourceManager.GetObject("Medication", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Medication_m {
            get {
                object obj = ResourceManager.GetObject("Medication_m", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Medications_16 {
            get {
                object obj = ResourceManager.GetObject("Medications_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Medications_48 {
            get {
                object obj = ResourceManager.GetObject("Medications_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Metrics_16 {
            get {
                object obj = ResourceManager.GetObject("Metrics_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
