namespace LIS.Properties {
    public partial class Resources {
        
        public static System.Drawing.Bitmap Splash_ver_no_menu2 {
            get {
                object obj = ResourceManager.GetObject("Splash_ver_no_menu2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SplashScreen {
            get {
                object obj = ResourceManager.GetObject("SplashScreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SplashScreenLoading {
            get {
                object obj = ResourceManager.GetObject("SplashScreenLoading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SplashScreenNew {
            get {
                object obj = ResourceManager.GetObject("SplashScreenNew", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap SplashScreenNew2 {
            get {
                object obj = ResourceManager.GetObject("SplashScreenNew2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap standing_orders {
            get {
                object obj = ResourceManager.GetObject("standing-orders", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap StandingOrder_img24x320 {
            get {
                object obj = ResourceManager.GetObject("StandingOrder_img24x320", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string StandingOrderAlertRemoveAdditionalCopy {
            get {
                return ResourceManager.GetString("StandingOrderAlertRemoveAdditionalCopy", resourceCulture);
            }
        }
        
        public static string StandingOrderAlertReplaceComments {
            get {
                return ResourceManager.GetString("StandingOrderAlertReplaceComments", resourceCulture);
            }
        }
        
        public static string StandingOrderConcurrencyAlert {
            get {
                return ResourceManager.GetString("StandingOrderConcurrencyAlert", resourceCulture);
            }
        }
        
        public static string StandingOrderRefreshPatientAlert {
            get {
                return ResourceManager.GetString("StandingOrderRefreshPatientAlert", resourceCulture);
            }
        }
        
        public static string StandingOrderTooltipRemarkComments {
            get {
                return ResourceManager.GetString("StandingOrderTooltipRemarkComments", resourceCulture);
            }
        }
        
        public static string StandingOrderWarningCancel {
            get {
                return ResourceManager.GetString("StandingOrderWarningCancel", resourceCulture);
            }
        }
        
        public static string Star {
            get {
                return ResourceManager.GetString("Star", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap StarOff_img18 {
            get {
                object obj = ResourceManager.GetObject("StarOff_img18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap StarOn_img18 {
            get {
                object obj = ResourceManager.GetObject("StarOn_img18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string StartDateGreaterThanEndDate {
            get {
                return ResourceManager.GetString("StartDateGreaterThanEndDate", resourceCulture);
            }
        }
        
        public static string StatusOff {
            get {
                return ResourceManager.GetString("StatusOff", resourceCulture);
            }
        }
        
        public static string StatusOn {
            get {
                return ResourceManager.GetString("StatusOn", resourceCulture);
            }
        }
        
        public static string SubcategoryNameExistsOrNameIncorrect {
            get {
                return ResourceManager.GetString("SubcategoryNameExistsOrNameIncorrect", resourceCulture);
            }
        }
        
        public static string SuccessEdiFileExportedAlert {
            get {
                return ResourceManager.GetString("SuccessEdiFileExportedAlert", resourceCulture);
            }
        }
        
        public static string SuccessfulReportSent {
            get {
                return ResourceManager.GetString("SuccessfulReportSent", resourceCulture);
            }
        }
        
        public static string Summary {
            get {
                return ResourceManager.GetString("Summary", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap superPanel {
            get {
                object obj = ResourceManager.GetObject("superPanel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SupportEmailAddress {
            get {
                return ResourceManager.GetString("SupportEmailAddress", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Swap {
            get {
                object obj = ResourceManager.GetObject("Swap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TabComments {
            get {
                return ResourceManager.GetString("TabComments", resourceCulture);
            }
        }
        
        public static string Tag_ReadOnly {
            get {
                return ResourceManager.GetString("Tag_ReadOnly", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Tags_16 {
            get {
                object obj = ResourceManager.GetObject("Tags_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Tags_48 {
            get {
                object obj = ResourceManager.GetObject("Tags_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Task_img16 {
            get {
                object obj = ResourceManager.GetObject("Task_img16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Template_48 {
            get {
                object obj = ResourceManager.GetObject("Template_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap test {
            get {
                object obj = ResourceManager.GetObject("test", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Test_Groups_16 {
            get {
                object obj = ResourceManager.GetObject("Test_Groups_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap test_groups_48 {
            get {
                object obj = ResourceManager.GetObject("test_groups_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Test_img16 {
            get {
                object obj = ResourceManager.GetObject("Test_img16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap test_tube_rack_16 {
            get {
                object obj = ResourceManager.GetObject("test_tube_rack_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap test_tube_rack_32 {
            get {
                object obj = ResourceManager.GetObject("test_tube_rack_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TestAOECaption {
            get {
                return ResourceManager.GetString("TestAOECaption", resourceCulture);
            }
        }
        
        public static string TestAreaTooltip {
            get {
                return ResourceManager.GetString("TestAreaTooltip", resourceCulture);
            }
        }
        
        public static string TestErrorAssociatedTestValidation {
            get {
                return ResourceManager.GetString("TestErrorAssociatedTestValidation", resourceCulture);
            }
        }
        
        public static string TestFormAlertPanelBillingRule {
            get {
                return ResourceManager.GetString("TestFormAlertPanelBillingRule", resourceCulture);
            }
        }
        
        public static string TestFormAlertRestrictedCodes {
            get {
                return ResourceManager.GetString("TestFormAlertRestrictedCodes", resourceCulture);
            }
        }
        
        public static string TestFormula {
            get {
                return ResourceManager.GetString("TestFormula", resourceCulture);
            }
        }
        
        public static string TestFormulaForCalculation {
            get {
                return ResourceManager.GetString("TestFormulaForCalculation", resourceCulture);
            }
        }
        
        public static string TestFormulaName {
            get {
                return ResourceManager.GetString("TestFormulaName", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Tests_16 {
            get {
                object obj = ResourceManager.GetObject("Tests_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap tests_48 {
            get {
                object obj = ResourceManager.GetObject("tests_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] tests_svg {
            get {
                object obj = ResourceManager.GetObject("tests_svg", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static string TestTypeRequired {
            get {
                return ResourceManager.GetString("TestTypeRequired", resourceCulture);
            }
        }
        
        public static string TestWarningResultType {
            get {
                return ResourceManager.GetString("TestWarningResultType", resourceCulture);
            }
        }
        
        public static string TestWithAOE {
            get {
                return ResourceManager.GetString("TestWithAOE", resourceCulture);
            }
        }
        
        public static string TestWithoutOrderingPhysician {
            get {
                return ResourceManager.GetString("TestWithoutOrderingPhysician", resourceCulture);
            }
        }
        
        public static string TiterFormatMessage {
            get {
                return ResourceManager.GetString("TiterFormatMessage", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Together {
            get {
                object obj = ResourceManager.GetObject("Together", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Tools {
            get {
                object obj = ResourceManager.GetObject("Tools", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TooltipGenerateInAdvance {
            get {
                return ResourceManager.GetString("TooltipGenerateInAdvance", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap ToolTipHelp_img16 {
            get {
                object obj = ResourceManager.GetObject("ToolTipHelp_img16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Toxicology_settings {
            get {
                object obj = ResourceManager.GetObject("Toxicology_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Toxicology_settings_48 {
            get {
                object obj = ResourceManager.GetObject("Toxicology_settings_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ToxicologySetting_PresumptiveResult {
            get {
                return ResourceManager.GetString("ToxicologySetting_PresumptiveResult", resourceCulture);
            }
        }
        
        public static string ToxicologySetting_RxVerificationInconsistent {
            get {
                return ResourceManager.GetString("ToxicologySetting_RxVerificationInconsistent", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Transaction_search_16 {
            get {
                object obj = ResourceManager.GetObject("Transaction_search_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Transaction_search_48 {
            get {
                object obj = ResourceManager.GetObject("Transaction_search_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TransactionOnHoldRemovePaymentsAlert {
            get {
                return ResourceManager.GetString("TransactionOnHoldRemovePaymentsAlert", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap TransactionsImg {
            get {
                object obj = ResourceManager.GetObject("TransactionsImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap TransactionSummary {
            get {
                object obj = ResourceManager.GetObject("TransactionSummary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Transmission_16 {
            get {
                object obj = ResourceManager.GetObject("Transmission_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TransmissionInquiryAllPendingOrUnreleased {
            get {
                return ResourceManager.GetString("TransmissionInquiryAllPendingOrUnreleased", resourceCulture);
            }
        }
        
        public static string TransmissionIntegrationMessageFormat {
            get {
                return ResourceManager.GetString("TransmissionIntegrationMessageFormat", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Transmissions {
            get {
                object obj = ResourceManager.GetObject("Transmissions", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Transmissions_48 {
            get {
                object obj = ResourceManager.GetObject("Transmissions_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TrasmissionLogAllReportTitle {
            get {
                return ResourceManager.GetString("TrasmissionLogAllReportTitle", resourceCulture);
            }
        }
        
        public static string TrasmissionLogTitleTemplate {
            get {
                return ResourceManager.GetString("TrasmissionLogTitleTemplate", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Travel_fee_48 {
            get {
                object obj = ResourceManager.GetObject("Travel_fee_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Travel_fee_icon_16 {
            get {
                object obj = ResourceManager.GetObject("Travel_fee_icon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Travel_fees_16 {
            get {
                object obj = ResourceManager.GetObject("Travel_fees_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TravelFeeFlatRateConstant {
            get {
                return ResourceManager.GetString("TravelFeeFlatRateConstant", resourceCulture);
            }
        }
        
        public static string TravelFeePerMileConstant {
            get {
                return ResourceManager.GetString("TravelFeePerMileConstant", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Tree {
            get {
                object obj = ResourceManager.GetObject("Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TrialMessage {
            get {
                return ResourceManager.GetString("TrialMessage", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap turnaround_time_history {
            get {
                object obj = ResourceManager.GetObject("turnaround_time_history", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap two_arrows_pointing_right_and_left {
            get {
                object obj = ResourceManager.GetObject("two-arrows-pointing-right-and-left", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string UnableOpenReport {
            get {
                return ResourceManager.GetString("UnableOpenReport", resourceCulture);
            }
        }
        
        public static string UnauthorizedAccess {
            get {
                return ResourceManager.GetString("UnauthorizedAccess", resourceCulture);
            }
        }
        
        public static string UnavailableDiagnosesForTest {
            get {
                return ResourceManager.GetString("UnavailableDiagnosesForTest", resourceCulture);
            }
        }
        
        public static string UnavailableSchedulingService {
            get {
                return ResourceManager.GetString("UnavailableSchedulingService", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap UnderSml {
            get {
                object obj = ResourceManager.GetObject("UnderSml", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap UndoGreen_img16 {
            get {
                object obj = ResourceManager.GetObject("UndoGreen_img16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string UniqueCodeConstraint {
            get {
                return ResourceManager.GetString("UniqueCodeConstraint", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Units_of_measure_16 {
            get {
                object obj = ResourceManager.GetObject("Units_of_measure_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Units_of_measure_48 {
            get {
                object obj = ResourceManager.GetObject("Units_of_measure_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] units_rooms_svg {
            get {
                object obj = ResourceManager.GetObject("units_rooms_svg", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static System.Drawing.Bitmap Unlinked_icon {
            get {
                object obj = ResourceManager.GetObject("Unlinked_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Unlinked_icon_16 {
            get {
                object obj = ResourceManager.GetObject("Unlinked_icon_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Unreportable {
            get {
                object obj = ResourceManager.GetObject("Unreportable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string UnsavedChangedCloseConfirmation {
            get {
                return ResourceManager.GetString("UnsavedChangedCloseConfirmation", resourceCulture);
            }
        }
        
        public static string UnSavedChangesAlert {
            get {
                return ResourceManager.GetString("UnSavedChangesAlert", resourceCulture);
            }
        }
        
        public static string UnsavedChangesInOrderResults {
            get {
                return ResourceManager.GetString("UnsavedChangesInOrderResults", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Unselect_16 {
            get {
                object obj = ResourceManager.GetObject("Unselect_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap UnselectAll {
            get {
                object obj = ResourceManager.GetObject("UnselectAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Unsent {
            get {
                object obj = ResourceManager.GetObject("Unsent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string UnvoidMessage {
            get {
                return ResourceManager.GetString("UnvoidMessage", resourceCulture);
            }
        }
    }
}
