namespace LIS.Properties {
    public partial class Resources {
        
        public static global::System.Drawing.Bitmap print_interface_symbol_of_a_printer_machine {
            get {
                object obj = ResourceManager.GetObject("print_interface_symbol_of_a_printer_machine", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static global::System.Drawing.Bitmap print_oclimg16 {
            get {
                object obj = ResourceManager.GetObject("print_oclimg16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Print_Worksheets_48 {
            get {
                object obj = ResourceManager.GetObject("Print_Worksheets_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap printer_16 {
            get {
                object obj = ResourceManager.GetObject("printer_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string PrintLabels {
            get {
                return ResourceManager.GetString("PrintLabels", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Procedure_16 {
            get {
                object obj = ResourceManager.GetObject("Procedure_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Procedure_48 {
            get {
                object obj = ResourceManager.GetObject("Procedure_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Procedure_img16 {
            get {
                object obj = ResourceManager.GetObject("Procedure_img16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Proceed_Marked {
            get {
                object obj = ResourceManager.GetObject("Proceed_Marked", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ProcessingRequisition {
            get {
                return ResourceManager.GetString("ProcessingRequisition", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Provider_img16 {
            get {
                object obj = ResourceManager.GetObject("Provider_img16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string PublicSetterRequired {
            get {
                return ResourceManager.GetString("PublicSetterRequired", resourceCulture);
            }
        }
        
        public static string RackWithSpecimen {
            get {
                return ResourceManager.GetString("RackWithSpecimen", resourceCulture);
            }
        }
        
        public static string RangeIncorrect {
            get {
                return ResourceManager.GetString("RangeIncorrect", resourceCulture);
            }
        }
        
        public static string RangeNotValid {
            get {
                return ResourceManager.GetString("RangeNotValid", resourceCulture);
            }
        }
        
        public static string RangeValuesShouldBeNumbers {
            get {
                return ResourceManager.GetString("RangeValuesShouldBeNumbers", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Ratio {
            get {
                object obj = ResourceManager.GetObject("Ratio", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RatioErrorWhileSaving {
            get {
                return ResourceManager.GetString("RatioErrorWhileSaving", resourceCulture);
            }
        }
        
        public static string RatioNoTestSelected {
            get {
                return ResourceManager.GetString("RatioNoTestSelected", resourceCulture);
            }
        }
        
        public static string RatioTestCircularReferenceAlert {
            get {
                return ResourceManager.GetString("RatioTestCircularReferenceAlert", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap RbClient {
            get {
                object obj = ResourceManager.GetObject("RbClient", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap RbInsurance {
            get {
                object obj = ResourceManager.GetObject("RbInsurance", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap RbPatient {
            get {
                object obj = ResourceManager.GetObject("RbPatient", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ReachedMaximumUserNumber {
            get {
                return ResourceManager.GetString("ReachedMaximumUserNumber", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Rebill {
            get {
                object obj = ResourceManager.GetObject("Rebill", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RebillAllOrdersAlert {
            get {
                return ResourceManager.GetString("RebillAllOrdersAlert", resourceCulture);
            }
        }
        
        public static string RebillingPatientResponsibilityAlert {
            get {
                return ResourceManager.GetString("RebillingPatientResponsibilityAlert", resourceCulture);
            }
        }
        
        public static string RecalculatingPriceAlert {
            get {
                return ResourceManager.GetString("RecalculatingPriceAlert", resourceCulture);
            }
        }
        
        public static string ReceivedDate {
            get {
                return ResourceManager.GetString("ReceivedDate", resourceCulture);
            }
        }
        
        public static string RecommendedFieldMessage {
            get {
                return ResourceManager.GetString("RecommendedFieldMessage", resourceCulture);
            }
        }
        
        public static string RecordUpdatedByOtherUserWhileEditing {
            get {
                return ResourceManager.GetString("RecordUpdatedByOtherUserWhileEditing", resourceCulture);
            }
        }
        
        public static string RecurrencePatternNotValid {
            get {
                return ResourceManager.GetString("RecurrencePatternNotValid", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap RedHand3 {
            get {
                object obj = ResourceManager.GetObject("RedHand3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Icon RedHand31 {
            get {
                object obj = ResourceManager.GetObject("RedHand31", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Reference_lab_48 {
            get {
                object obj = ResourceManager.GetObject("Reference_lab_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Reference_lab2_16 {
            get {
                object obj = ResourceManager.GetObject("Reference_lab2_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap referencelab_configuration {
            get {
                object obj = ResourceManager.GetObject("referencelab_configuration", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap ReflexiveRules {
            get {
                object obj = ResourceManager.GetObject("ReflexiveRules", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap refresh_16 {
            get {
                object obj = ResourceManager.GetObject("refresh_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap refresh_page_option {
            get {
                object obj = ResourceManager.GetObject("refresh_page_option", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RejectionReportEmpty {
            get {
                return ResourceManager.GetString("RejectionReportEmpty", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Relation_img32 {
            get {
                object obj = ResourceManager.GetObject("Relation_img32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ReleaseTestError {
            get {
                return ResourceManager.GetString("ReleaseTestError", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap reload_oclimg16 {
            get {
                object obj = ResourceManager.GetObject("reload_oclimg16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Remark_codes_16 {
            get {
                object obj = ResourceManager.GetObject("Remark_codes_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Remark_codes_48 {
            get {
                object obj = ResourceManager.GetObject("Remark_codes_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Remark_codes2_16 {
            get {
                object obj = ResourceManager.GetObject("Remark_codes2_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap remove {
            get {
                object obj = ResourceManager.GetObject("remove", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RemoveSelectedNames {
            get {
                return ResourceManager.GetString("RemoveSelectedNames", resourceCulture);
            }
        }
        
        public static string RemoveTestValidation {
            get {
                return ResourceManager.GetString("RemoveTestValidation", resourceCulture);
            }
        }
        
        public static string ReopenResultEntryForms {
            get {
                return ResourceManager.GetString("ReopenResultEntryForms", resourceCulture);
            }
        }
        
        public static string RepeatedSubcategoriesAlert {
            get {
                return ResourceManager.GetString("RepeatedSubcategoriesAlert", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Report_Editor {
            get {
                object obj = ResourceManager.GetObject("Report_Editor", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Report_rule_manager_48 {
            get {
                object obj = ResourceManager.GetObject("Report_rule_manager_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Report_rules_Manager {
            get {
                object obj = ResourceManager.GetObject("Report_rules_Manager", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static byte[] report_rules_svg {
            get {
                object obj = ResourceManager.GetObject("report_rules_svg", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Report_settings_48 {
            get {
                object obj = ResourceManager.GetObject("Report_settings_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Report_Type {
            get {
                object obj = ResourceManager.GetObject("Report_Type", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ReportCancelingError {
            get {
                return ResourceManager.GetString("ReportCancelingError", resourceCulture);
            }
        }
        
        public static string ReportCancelingSuccess {
            get {
                return ResourceManager.GetString("ReportCancelingSuccess", resourceCulture);
            }
        }
        
        public static string ReportPreviewError {
            get {
                return ResourceManager.GetString("ReportPreviewError", resourceCulture);
            }
        }
        
        public static string ReportRuleAlertDuplicateCode {
            get {
                return ResourceManager.GetString("ReportRuleAlertDuplicateCode", resourceCulture);
            }
        }
        
        public static string ReportRuleDestinationSelectionError {
            get {
                return ResourceManager.GetString("ReportRuleDestinationSelectionError", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Reports_16 {
            get {
                object obj = ResourceManager.GetObject("Reports_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Reports_48 {
            get {
                object obj = ResourceManager.GetObject("Reports_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Reports_Settings {
            get {
                object obj = ResourceManager.GetObject("Reports_Settings", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ReportSendingError {
            get {
                return ResourceManager.GetString("ReportSendingError", resourceCulture);
            }
        }
        
        public static string RequestSubmitted {
            get {
                return ResourceManager.GetString("RequestSubmitted", resourceCulture);
            }
        }
        
        public static string RequireConsentFormDocumentError {
            get {
                return ResourceManager.GetString("RequireConsentFormDocumentError", resourceCulture);
            }
        }
        
        public static string RequiredAnySelectionAutovalidationAction {
            get {
                return ResourceManager.GetString("RequiredAnySelectionAutovalidationAction", resourceCulture);
            }
        }
        
        public static string RequiredFieldCustom {
            get {
                return ResourceManager.GetString("RequiredFieldCustom", resourceCulture);
            }
        }
        
        public static string RequiredFieldMessage {
            get {
                return ResourceManager.GetString("RequiredFieldMessage", resourceCulture);
            }
        }
        
        public static string RequiredMultiFieldMessage {
            get {
                return ResourceManager.GetString("RequiredMultiFieldMessage", resourceCulture);
            }
        }
        
        public static string RequireInTypeProperty {
            get {
                return ResourceManager.GetString("RequireInTypeProperty", resourceCulture);
            }
        }
        
        public static string Requisition {
            get {
                return ResourceManager.GetString("Requisition", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Requisition_img24x210 {
            get {
                object obj = ResourceManager.GetObject("Requisition_img24x210", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RequisitionAlreadyOrder {
            get {
                return ResourceManager.GetString("RequisitionAlreadyOrder", resourceCulture);
            }
        }
        
        public static string RequisitionCollectionDatePass {
            get {
                return ResourceManager.GetString("RequisitionCollectionDatePass", resourceCulture);
            }
        }
        
        public static string RequisitionCollectionDatePast {
            get {
                return ResourceManager.GetString("RequisitionCollectionDatePast", resourceCulture);
            }
        }
        
        public static string RequisitionConcurrenceAlert {
            get {
                return ResourceManager.GetString("RequisitionConcurrenceAlert", resourceCulture);
            }
        }
        
        public static string RequisitionHasOrderEntryAlert {
            get {
                return ResourceManager.GetString("RequisitionHasOrderEntryAlert", resourceCulture);
            }
        }
        
        public static string RequisitionInactiveTestAlert {
            get {
                return ResourceManager.GetString("RequisitionInactiveTestAlert", resourceCulture);
            }
        }
        
        public static string RequisitionLoading {
            get {
                return ResourceManager.GetString("RequisitionLoading", resourceCulture);
            }
        }
        
        public static string RequisitionMultipleOrders {
            get {
                return ResourceManager.GetString("RequisitionMultipleOrders", resourceCulture);
            }
        }
        
        public static string RequisitionPriority {
            get {
                return ResourceManager.GetString("RequisitionPriority", resourceCulture);
            }
        }
        
        public static string RequisitionStatusText {
            get {
                return ResourceManager.GetString("RequisitionStatusText", resourceCulture);
            }
        }
        
        public static string RequisitionsUsingCurrentDateAndTime {
            get {
                return ResourceManager.GetString("RequisitionsUsingCurrentDateAndTime", resourceCulture);
            }
        }
        
        public static string RequisitionUnableSaveInfo {
            get {
                return ResourceManager.GetString("RequisitionUnableSaveInfo", resourceCulture);
            }
        }
        
        public static string RequisitionWarningDuplicated {
            get {
                return ResourceManager.GetString("RequisitionWarningDuplicated", resourceCulture);
            }
        }
        
        public static string RequisitionWithTestsWithLimitedCoverage {
            get {
                return ResourceManager.GetString("RequisitionWithTestsWithLimitedCoverage", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap reset_16 {
            get {
                object obj = ResourceManager.GetObject("reset_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap reset_16_v5 {
            get {
                object obj = ResourceManager.GetObject("reset_16_v5", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap reset_oclimg16 {
            get {
                object obj = ResourceManager.GetObject("reset_oclimg16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap resetJob {
            get {
                object obj = ResourceManager.GetObject("resetJob", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Restore_requisitions_16 {
            get {
                object obj = ResourceManager.GetObject("Restore_requisitions_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Restore_Requisitions_48 {
            get {
                object obj = ResourceManager.GetObject("Restore_Requisitions_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string RestoreRequisitionFailed {
            get {
                return ResourceManager.GetString("RestoreRequisitionFailed", resourceCulture);
            }
        }
        
        public static string RestoreRequisitionSOCancellationReason {
            get {
                return ResourceManager.GetString("RestoreRequisitionSOCancellationReason", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Bitmap Result_entry_16 {
            get {
                object obj = ResourceManager.GetObject("Result_entry_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Result_Entry_48 {
            get {
                object obj = ResourceManager.GetObject("Result_Entry_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Result_History_16 {
            get {
                object obj = ResourceManager.GetObject("Result_History_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Result_history_48 {
            get {
                object obj = ResourceManager.GetObject("Result_history_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Result_inquiry_48 {
            get {
                object obj = ResourceManager.GetObject("Result_inquiry_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        public static global::System.Drawing.Bitmap Result_inquiry_QC_16 {
            get {
                object obj = ResourceManager.GetObject("Result_inquiry_QC_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
