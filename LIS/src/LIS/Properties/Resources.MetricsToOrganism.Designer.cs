namespace LIS.Properties {
    public partial class Resources {
        
        public static System.Drawing.Bitmap Metrics_48 {
            get {
                object obj = ResourceManager.GetObject("Metrics-48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Microbiology_Facility {
            get {
                object obj = ResourceManager.GetObject("Microbiology_Facility", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string MicrobiologyFlagAlert {
            get {
                return ResourceManager.GetString("MicrobiologyFlagAlert", resourceCulture);
            }
        }

        public static string MicrobiologyResultEntry {
            get {
                return ResourceManager.GetString("MicrobiologyResultEntry", resourceCulture);
            }
        }

        public static string MicrobiologyReviewAndRelease {
            get {
                return ResourceManager.GetString("MicrobiologyReviewAndRelease", resourceCulture);
            }
        }

        public static string MicrobiologyRRCommentsToolTip {
            get {
                return ResourceManager.GetString("MicrobiologyRRCommentsToolTip", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Minimize_48 {
            get {
                object obj = ResourceManager.GetObject("Minimize_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string MinimunSelection {
            get {
                return ResourceManager.GetString("MinimunSelection", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Minus {
            get {
                object obj = ResourceManager.GetObject("Minus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string MismatchReflexRuleMsg {
            get {
                return ResourceManager.GetString("MismatchReflexRuleMsg", resourceCulture);
            }
        }

        public static string MissingLabelFormatAlert {
            get {
                return ResourceManager.GetString("MissingLabelFormatAlert", resourceCulture);
            }
        }

        public static string MissingSOCancellationReason {
            get {
                return ResourceManager.GetString("MissingSOCancellationReason", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Modifier_48 {
            get {
                object obj = ResourceManager.GetObject("Modifier_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Modifier_rules_16 {
            get {
                object obj = ResourceManager.GetObject("Modifier_rules_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Modifier_rules_48 {
            get {
                object obj = ResourceManager.GetObject("Modifier_rules_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Modifiers {
            get {
                object obj = ResourceManager.GetObject("Modifiers", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Modifiers_16 {
            get {
                object obj = ResourceManager.GetObject("Modifiers-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Multiple_orders {
            get {
                object obj = ResourceManager.GetObject("Multiple_orders", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Multiple_Orders_16 {
            get {
                object obj = ResourceManager.GetObject("Multiple_Orders-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Multiple_Orders_48 {
            get {
                object obj = ResourceManager.GetObject("Multiple_Orders-48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap MultipleDocumentsImg {
            get {
                object obj = ResourceManager.GetObject("MultipleDocumentsImg", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NACptCode {
            get {
                return ResourceManager.GetString("NACptCode", resourceCulture);
            }
        }

        public static string NameExistsWriteOtherName {
            get {
                return ResourceManager.GetString("NameExistsWriteOtherName", resourceCulture);
            }
        }

        public static string NegativeNotAllowed {
            get {
                return ResourceManager.GetString("NegativeNotAllowed", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap New_16 {
            get {
                object obj = ResourceManager.GetObject("New_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap New_48 {
            get {
                object obj = ResourceManager.GetObject("New_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap new_exclamation_icon {
            get {
                object obj = ResourceManager.GetObject("new_exclamation_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap New_Requisition_16 {
            get {
                object obj = ResourceManager.GetObject("New_Requisition-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap New_requisition_48 {
            get {
                object obj = ResourceManager.GetObject("New_requisition-48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap New_SO_48 {
            get {
                object obj = ResourceManager.GetObject("New_SO-48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap New_Standing_Order_16 {
            get {
                object obj = ResourceManager.GetObject("New_Standing_Order-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NewOrder {
            get {
                return ResourceManager.GetString("NewOrder", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap NewOrder1 {
            get {
                object obj = ResourceManager.GetObject("NewOrder1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NewRequisition {
            get {
                return ResourceManager.GetString("NewRequisition", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap NewRequisition1 {
            get {
                object obj = ResourceManager.GetObject("NewRequisition1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap NewStandingOrder {
            get {
                object obj = ResourceManager.GetObject("NewStandingOrder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap no_charge {
            get {
                object obj = ResourceManager.GetObject("no-charge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NoChangesNeeded {
            get {
                return ResourceManager.GetString("NoChangesNeeded", resourceCulture);
            }
        }

        public static string NoChargesPendingBilledAlert {
            get {
                return ResourceManager.GetString("NoChargesPendingBilledAlert", resourceCulture);
            }
        }

        public static string NoEditedFieldAlert {
            get {
                return ResourceManager.GetString("NoEditedFieldAlert", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap noImage {
            get {
                object obj = ResourceManager.GetObject("noImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NoInvoicesInERAFile {
            get {
                return ResourceManager.GetString("NoInvoicesInERAFile", resourceCulture);
            }
        }

        public static string NoMatchingRecords {
            get {
                return ResourceManager.GetString("NoMatchingRecords", resourceCulture);
            }
        }

        public static string NoMatchingResultsMessage {
            get {
                return ResourceManager.GetString("NoMatchingResultsMessage", resourceCulture);
            }
        }

        public static string NoPendingCallsOrAllLocked {
            get {
                return ResourceManager.GetString("NoPendingCallsOrAllLocked", resourceCulture);
            }
        }

        public static string NoRatioTestSelected {
            get {
                return ResourceManager.GetString("NoRatioTestSelected", resourceCulture);
            }
        }

        public static string NoRecord {
            get {
                return ResourceManager.GetString("NoRecord", resourceCulture);
            }
        }

        public static string NoRecordOnEntity {
            get {
                return ResourceManager.GetString("NoRecordOnEntity", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap NoSendNotification {
            get {
                object obj = ResourceManager.GetObject("NoSendNotification", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NotApplicable {
            get {
                return ResourceManager.GetString("NotApplicable", resourceCulture);
            }
        }

        public static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }

        public static string NoTest {
            get {
                return ResourceManager.GetString("NoTest", resourceCulture);
            }
        }

        public static string NoTestAndObligaroty {
            get {
                return ResourceManager.GetString("NoTestAndObligaroty", resourceCulture);
            }
        }

        public static string NoTestSelected {
            get {
                return ResourceManager.GetString("NoTestSelected", resourceCulture);
            }
        }

        public static string NotExistRequisition {
            get {
                return ResourceManager.GetString("NotExistRequisition", resourceCulture);
            }
        }

        public static string NotExistsFiltersDefined {
            get {
                return ResourceManager.GetString("NotExistsFiltersDefined", resourceCulture);
            }
        }

        public static string NotExistsRequisitionNumber {
            get {
                return ResourceManager.GetString("NotExistsRequisitionNumber", resourceCulture);
            }
        }

        public static string NotFixed {
            get {
                return ResourceManager.GetString("NotFixed", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap notification_settings {
            get {
                object obj = ResourceManager.GetObject("notification_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Notification_settings_48 {
            get {
                object obj = ResourceManager.GetObject("Notification_settings-48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NotifyErrorFormLink {
            get {
                return ResourceManager.GetString("NotifyErrorFormLink", resourceCulture);
            }
        }

        public static string NotInAnyRange {
            get {
                return ResourceManager.GetString("NotInAnyRange", resourceCulture);
            }
        }

        public static string NotMatchGenderDiagosis {
            get {
                return ResourceManager.GetString("NotMatchGenderDiagosis", resourceCulture);
            }
        }

        public static string NotMatchResults {
            get {
                return ResourceManager.GetString("NotMatchResults", resourceCulture);
            }
        }

        public static string NotScheduler {
            get {
                return ResourceManager.GetString("NotScheduler", resourceCulture);
            }
        }

        public static string NotValid {
            get {
                return ResourceManager.GetString("NotValid", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap MIVITIX_LIS_logo {
            get {
                object obj = ResourceManager.GetObject("MIVITIX_LIS_logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }

        public static string OldPasswordIsDifferent {
            get {
                return ResourceManager.GetString("OldPasswordIsDifferent", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap One {
            get {
                object obj = ResourceManager.GetObject("One", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string OneOrMoreHasOnHold {
            get {
                return ResourceManager.GetString("OneOrMoreHasOnHold", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Online_billing_settings_48 {
            get {
                object obj = ResourceManager.GetObject("Online_billing_settings-48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Online_Payment_16 {
            get {
                object obj = ResourceManager.GetObject("Online_Payment-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Online_payment_48 {
            get {
                object obj = ResourceManager.GetObject("Online_payment-48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string OpenBilledMessage {
            get {
                return ResourceManager.GetString("OpenBilledMessage", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap OpenDocument2 {
            get {
                object obj = ResourceManager.GetObject("OpenDocument2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string OpenFileError {
            get {
                return ResourceManager.GetString("OpenFileError", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Order_find_edit_48 {
            get {
                object obj = ResourceManager.GetObject("Order_find_edit-48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Order_img24x108 {
            get {
                object obj = ResourceManager.GetObject("Order_img24x108", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Order_unlocker {
            get {
                object obj = ResourceManager.GetObject("Order_unlocker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string OrderAlertMissingPatient {
            get {
                return ResourceManager.GetString("OrderAlertMissingPatient", resourceCulture);
            }
        }

        public static string OrderChargeButtonAlert {
            get {
                return ResourceManager.GetString("OrderChargeButtonAlert", resourceCulture);
            }
        }

        public static string OrderCollectionDateFuture {
            get {
                return ResourceManager.GetString("OrderCollectionDateFuture", resourceCulture);
            }
        }

        public static string OrderConcurrenceAlert {
            get {
                return ResourceManager.GetString("OrderConcurrenceAlert", resourceCulture);
            }
        }

        public static string OrderDate {
            get {
                return ResourceManager.GetString("OrderDate", resourceCulture);
            }
        }

        public static string OrderDateNotToday {
            get {
                return ResourceManager.GetString("OrderDateNotToday", resourceCulture);
            }
        }

        public static string OrderExists {
            get {
                return ResourceManager.GetString("OrderExists", resourceCulture);
            }
        }

        public static string OrderingPhysicianHeader {
            get {
                return ResourceManager.GetString("OrderingPhysicianHeader", resourceCulture);
            }
        }

        public static string OrderMultipleErrorABN {
            get {
                return ResourceManager.GetString("OrderMultipleErrorABN", resourceCulture);
            }
        }

        public static string OrderMultipleErrorLabels {
            get {
                return ResourceManager.GetString("OrderMultipleErrorLabels", resourceCulture);
            }
        }

        public static string OrderMustBeInFinalStatus {
            get {
                return ResourceManager.GetString("OrderMustBeInFinalStatus", resourceCulture);
            }
        }

        public static string OrderReceivedDateFuture {
            get {
                return ResourceManager.GetString("OrderReceivedDateFuture", resourceCulture);
            }
        }

        public static string OrderReceivedDatePass {
            get {
                return ResourceManager.GetString("OrderReceivedDatePass", resourceCulture);
            }
        }

        public static string OrderRejectionReportMessage {
            get {
                return ResourceManager.GetString("OrderRejectionReportMessage", resourceCulture);
            }
        }

        public static string OrderRequiredForPrintLabelsAlert {
            get {
                return ResourceManager.GetString("OrderRequiredForPrintLabelsAlert", resourceCulture);
            }
        }

        public static string OrderRequisitionFormErrorDuplicateTest {
            get {
                return ResourceManager.GetString("OrderRequisitionFormErrorDuplicateTest", resourceCulture);
            }
        }

        public static string OrderSearch {
            get {
                return ResourceManager.GetString("OrderSearch", resourceCulture);
            }
        }

        public static string OrderSearchInactiveLPIntegrationFilter {
            get {
                return ResourceManager.GetString("OrderSearchInactiveLPIntegrationFilter", resourceCulture);
            }
        }

        public static string OrderSelectionRequired {
            get {
                return ResourceManager.GetString("OrderSelectionRequired", resourceCulture);
            }
        }

        public static string OrderStatustext {
            get {
                return ResourceManager.GetString("OrderStatustext", resourceCulture);
            }
        }

        public static string OrderToday {
            get {
                return ResourceManager.GetString("OrderToday", resourceCulture);
            }
        }

        public static string OrderUnableSaveInfo {
            get {
                return ResourceManager.GetString("OrderUnableSaveInfo", resourceCulture);
            }
        }

        public static string OrderWithTestsWithLimitedCoverage {
            get {
                return ResourceManager.GetString("OrderWithTestsWithLimitedCoverage", resourceCulture);
            }
        }

        public static string OrderWORefLab {
            get {
                return ResourceManager.GetString("OrderWORefLab", resourceCulture);
            }
        }

        public static string OrderWORefLabMessage {
            get {
                return ResourceManager.GetString("OrderWORefLabMessage", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Organism {
            get {
                object obj = ResourceManager.GetObject("Organism", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap Organism_16 {
            get {
                object obj = ResourceManager.GetObject("Organism-16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
