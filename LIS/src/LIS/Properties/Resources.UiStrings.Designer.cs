namespace LIS.Properties {
    public partial class Resources {
        public static string Accept {
            get {
                return ResourceManager.GetString("Accept", resourceCulture);
            }
        }
        
        public static string AccessionNumberRange {
            get {
                return ResourceManager.GetString("AccessionNumberRange", resourceCulture);
            }
        }
        
        public static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        public static string AddButtonText {
            get {
                return ResourceManager.GetString("AddButtonText", resourceCulture);
            }
        }
        
        public static string AddOrderMenu {
            get {
                return ResourceManager.GetString("AddOrderMenu", resourceCulture);
            }
        }
        
        public static string AddingNewValues {
            get {
                return ResourceManager.GetString("AddingNewValues", resourceCulture);
            }
        }
        
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        public static string AddressNotFound {
            get {
                return ResourceManager.GetString("AddressNotFound", resourceCulture);
            }
        }
        
        public static string Adjusted {
            get {
                return ResourceManager.GetString("Adjusted", resourceCulture);
            }
        }
        
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        public static string AmendmentsFinalized {
            get {
                return ResourceManager.GetString("AmendmentsFinalized", resourceCulture);
            }
        }
        
        public static string Any {
            get {
                return ResourceManager.GetString("Any", resourceCulture);
            }
        }
        
        public static string AppMain {
            get {
                return ResourceManager.GetString("AppMain", resourceCulture);
            }
        }
        
        public static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        public static string ApplyingChanges {
            get {
                return ResourceManager.GetString("ApplyingChanges", resourceCulture);
            }
        }
        
        public static string AssignedMean {
            get {
                return ResourceManager.GetString("AssignedMean", resourceCulture);
            }
        }
        
        public static string AssignersToDialogTitle {
            get {
                return ResourceManager.GetString("AssignersToDialogTitle", resourceCulture);
            }
        }
        
        public static string AuditDetailsAction {
            get {
                return ResourceManager.GetString("AuditDetailsAction", resourceCulture);
            }
        }
        
        public static string AuditDetailsChangeTypeHeader {
            get {
                return ResourceManager.GetString("AuditDetailsChangeTypeHeader", resourceCulture);
            }
        }
        
        public static string AuditDetailsCommentsHeader {
            get {
                return ResourceManager.GetString("AuditDetailsCommentsHeader", resourceCulture);
            }
        }
        
        public static string AuditDetailsDeleteRowBarButton {
            get {
                return ResourceManager.GetString("AuditDetailsDeleteRowBarButton", resourceCulture);
            }
        }
        
        public static string AuditDetailsEntryHeader {
            get {
                return ResourceManager.GetString("AuditDetailsEntryHeader", resourceCulture);
            }
        }
        
        public static string AuditDetailsOldValueHeader {
            get {
                return ResourceManager.GetString("AuditDetailsOldValueHeader", resourceCulture);
            }
        }
        
        public static string AuditDetailsRequisitionTitleFrm {
            get {
                return ResourceManager.GetString("AuditDetailsRequisitionTitleFrm", resourceCulture);
            }
        }
        
        public static string AuditDetailsShowEntry_ButtonTitle {
            get {
                return ResourceManager.GetString("AuditDetailsShowEntry_ButtonTitle", resourceCulture);
            }
        }
        
        public static string AuditDetailsTimeStampHeader {
            get {
                return ResourceManager.GetString("AuditDetailsTimeStampHeader", resourceCulture);
            }
        }
        
        public static string AuditDetailsValueHeader {
            get {
                return ResourceManager.GetString("AuditDetailsValueHeader", resourceCulture);
            }
        }
        
        public static string AutoImposeEditWarning {
            get {
                return ResourceManager.GetString("AutoImposeEditWarning", resourceCulture);
            }
        }
        
        public static string AutorepeatReason {
            get {
                return ResourceManager.GetString("AutorepeatReason", resourceCulture);
            }
        }
        
        public static string AutovalidationRuleToxicology {
            get {
                return ResourceManager.GetString("AutovalidationRuleToxicology", resourceCulture);
            }
        }
        
        public static string Avaiable_for_payments {
            get {
                return ResourceManager.GetString("Avaiable_for_payments", resourceCulture);
            }
        }
        
        public static string AwaitingBillingTransactions {
            get {
                return ResourceManager.GetString("AwaitingBillingTransactions", resourceCulture);
            }
        }
        
        public static string BASE_MSG_SUBSCRIBER_BILLING_IT_EM_REMOVED {
            get {
                return ResourceManager.GetString("BASE_MSG_SUBSCRIBER_BILLING_IT_EM_REMOVED", resourceCulture);
            }
        }
        
        public static string BASE_MSG_SUBSCRIBER_BILLING_REMOVED {
            get {
                return ResourceManager.GetString("BASE_MSG_SUBSCRIBER_BILLING_REMOVED", resourceCulture);
            }
        }
        
        public static string Balance {
            get {
                return ResourceManager.GetString("Balance", resourceCulture);
            }
        }
        
        public static string BillType {
            get {
                return ResourceManager.GetString("BillType", resourceCulture);
            }
        }
        
        public static string BilledAmount {
            get {
                return ResourceManager.GetString("BilledAmount", resourceCulture);
            }
        }
        
        public static string BillingCharge {
            get {
                return ResourceManager.GetString("BillingCharge", resourceCulture);
            }
        }
        
        public static string BirthDate {
            get {
                return ResourceManager.GetString("BirthDate", resourceCulture);
            }
        }
        
        public static string BlockingClientTitle {
            get {
                return ResourceManager.GetString("BlockingClientTitle", resourceCulture);
            }
        }
        
        public static string BlockingClientTitleGestionClients {
            get {
                return ResourceManager.GetString("BlockingClientTitleGestionClients", resourceCulture);
            }
        }
        
        public static string Born {
            get {
                return ResourceManager.GetString("Born", resourceCulture);
            }
        }
        
        public static string BtnChooseInsuranceText {
            get {
                return ResourceManager.GetString("BtnChooseInsuranceText", resourceCulture);
            }
        }
        
        public static string BtnOrderDetails {
            get {
                return ResourceManager.GetString("BtnOrderDetails", resourceCulture);
            }
        }
        
        public static string BtnShowFavouritesText {
            get {
                return ResourceManager.GetString("BtnShowFavouritesText", resourceCulture);
            }
        }
        
        public static string BusyGetData {
            get {
                return ResourceManager.GetString("BusyGetData", resourceCulture);
            }
        }
        
        public static string ButtonOrdersJump {
            get {
                return ResourceManager.GetString("ButtonOrdersJump", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string CannotAcceptNegativeNumbers {
            get {
                return ResourceManager.GetString("CannotAcceptNegativeNumbers", resourceCulture);
            }
        }
        
        public static string Case {
            get {
                return ResourceManager.GetString("Case", resourceCulture);
            }
        }
        
        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }
        
        public static string ChangeStatus {
            get {
                return ResourceManager.GetString("ChangeStatus", resourceCulture);
            }
        }
        
        public static string Change_For_Requisition {
            get {
                return ResourceManager.GetString("Change_For_Requisition", resourceCulture);
            }
        }
        
        public static string ChangesTabComment {
            get {
                return ResourceManager.GetString("ChangesTabComment", resourceCulture);
            }
        }
        
        public static string Charges {
            get {
                return ResourceManager.GetString("Charges", resourceCulture);
            }
        }
        
        public static string Chart {
            get {
                return ResourceManager.GetString("Chart", resourceCulture);
            }
        }
        
        public static string Check_number {
            get {
                return ResourceManager.GetString("Check_number", resourceCulture);
            }
        }
        
        public static string CheckingDeltaChecks {
            get {
                return ResourceManager.GetString("CheckingDeltaChecks", resourceCulture);
            }
        }
        
        public static string ChooseAtLestOneInvoice {
            get {
                return ResourceManager.GetString("ChooseAtLestOneInvoice", resourceCulture);
            }
        }
        
        public static string CleanOrderMenu {
            get {
                return ResourceManager.GetString("CleanOrderMenu", resourceCulture);
            }
        }
        
        public static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        public static string ClientAlert {
            get {
                return ResourceManager.GetString("ClientAlert", resourceCulture);
            }
        }
        
        public static string ClientOrder {
            get {
                return ResourceManager.GetString("ClientOrder", resourceCulture);
            }
        }
        
        public static string ClinicalInformacionCantBeRetrievedForNoOrders {
            get {
                return ResourceManager.GetString("ClinicalInformacionCantBeRetrievedForNoOrders", resourceCulture);
            }
        }
        
        public static string ClinicalRangeNumericElement {
            get {
                return ResourceManager.GetString("ClinicalRangeNumericElement", resourceCulture);
            }
        }
        
        public static string ClinicalRangeNumericFFree {
            get {
                return ResourceManager.GetString("ClinicalRangeNumericFFree", resourceCulture);
            }
        }
        
        public static string ClinicalRangeNumericMultipleElement {
            get {
                return ResourceManager.GetString("ClinicalRangeNumericMultipleElement", resourceCulture);
            }
        }
        
        public static string ClinicalRangeNumericNumeric {
            get {
                return ResourceManager.GetString("ClinicalRangeNumericNumeric", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string CmbModifierHint {
            get {
                return ResourceManager.GetString("CmbModifierHint", resourceCulture);
            }
        }
        
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        public static string ColumnCO {
            get {
                return ResourceManager.GetString("ColumnCO", resourceCulture);
            }
        }
        
        public static string ColumnComents {
            get {
                return ResourceManager.GetString("ColumnComents", resourceCulture);
            }
        }
        
        public static string ColumnDelta {
            get {
                return ResourceManager.GetString("ColumnDelta", resourceCulture);
            }
        }
        
        public static string ColumnResult {
            get {
                return ResourceManager.GetString("ColumnResult", resourceCulture);
            }
        }
        
        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }
        
        public static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }
        
        public static string Common_Processing {
            get {
                return ResourceManager.GetString("Common_Processing", resourceCulture);
            }
        }
        
        public static string ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("ConfirmDeleteMessage", resourceCulture);
            }
        }
        
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        public static string CorrectNames {
            get {
                return ResourceManager.GetString("CorrectNames", resourceCulture);
            }
        }
        
        public static string Cutoff {
            get {
                return ResourceManager.GetString("Cutoff", resourceCulture);
            }
        }
        
        public static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        public static string Database_processing {
            get {
                return ResourceManager.GetString("Database_processing", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string DateTimeLabel {
            get {
                return ResourceManager.GetString("DateTimeLabel", resourceCulture);
            }
        }
        
        public static string DecimalResult {
            get {
                return ResourceManager.GetString("DecimalResult", resourceCulture);
            }
        }
        
        public static string DefaultItemDisplayText {
            get {
                return ResourceManager.GetString("DefaultItemDisplayText", resourceCulture);
            }
        }
        
        public static string DefaultItemValueText {
            get {
                return ResourceManager.GetString("DefaultItemValueText", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeltaCheckNotificationDateLabel {
            get {
                return ResourceManager.GetString("DeltaCheckNotificationDateLabel", resourceCulture);
            }
        }
        
        public static string DeltaCheckNotificationDateText {
            get {
                return ResourceManager.GetString("DeltaCheckNotificationDateText", resourceCulture);
            }
        }
        
        public static string DeltaCheckNotificationDeltaValue {
            get {
                return ResourceManager.GetString("DeltaCheckNotificationDeltaValue", resourceCulture);
            }
        }
        
        public static string DeltaCheckNotificationLess {
            get {
                return ResourceManager.GetString("DeltaCheckNotificationLess", resourceCulture);
            }
        }
        
        public static string DeltaCheckNotificationMore {
            get {
                return ResourceManager.GetString("DeltaCheckNotificationMore", resourceCulture);
            }
        }
        
        public static string DeltaCheckNotificationTooltipAbsolute {
            get {
                return ResourceManager.GetString("DeltaCheckNotificationTooltipAbsolute", resourceCulture);
            }
        }
        
        public static string DeltaCheckNotificationTooltipDays {
            get {
                return ResourceManager.GetString("DeltaCheckNotificationTooltipDays", resourceCulture);
            }
        }
        
        public static string DeltaCheckNotificationTooltipDelta {
            get {
                return ResourceManager.GetString("DeltaCheckNotificationTooltipDelta", resourceCulture);
            }
        }
        
        public static string DeltaResultCheck {
            get {
                return ResourceManager.GetString("DeltaResultCheck", resourceCulture);
            }
        }
        
        public static string DeltaResultCheckTitle {
            get {
                return ResourceManager.GetString("DeltaResultCheckTitle", resourceCulture);
            }
        }
        
        public static string DepositCharges {
            get {
                return ResourceManager.GetString("DepositCharges", resourceCulture);
            }
        }
        
        public static string DepositMessage {
            get {
                return ResourceManager.GetString("DepositMessage", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DisabledToolTipHeader {
            get {
                return ResourceManager.GetString("DisabledToolTipHeader", resourceCulture);
            }
        }
        
        public static string DoNotMeetRequirementsForRejectionStopAction {
            get {
                return ResourceManager.GetString("DoNotMeetRequirementsForRejectionStopAction", resourceCulture);
            }
        }
        
        public static string DoYouWantToReject {
            get {
                return ResourceManager.GetString("DoYouWantToReject", resourceCulture);
            }
        }
        
        public static string Document {
            get {
                return ResourceManager.GetString("Document", resourceCulture);
            }
        }
        
        public static string DontApplyToClients {
            get {
                return ResourceManager.GetString("DontApplyToClients", resourceCulture);
            }
        }
        
        public static string DontApplyToPatients {
            get {
                return ResourceManager.GetString("DontApplyToPatients", resourceCulture);
            }
        }
        
        public static string DontApplyToPhysicians {
            get {
                return ResourceManager.GetString("DontApplyToPhysicians", resourceCulture);
            }
        }
        
        public static string DontApplyToTests {
            get {
                return ResourceManager.GetString("DontApplyToTests", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditButtonText {
            get {
                return ResourceManager.GetString("EditButtonText", resourceCulture);
            }
        }
        
        public static string EditRecordToolTip {
            get {
                return ResourceManager.GetString("EditRecordToolTip", resourceCulture);
            }
        }
        
        public static string EditToolBarButton {
            get {
                return ResourceManager.GetString("EditToolBarButton", resourceCulture);
            }
        }
        
        public static string EditedFieldAlert {
            get {
                return ResourceManager.GetString("EditedFieldAlert", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string Entity {
            get {
                return ResourceManager.GetString("Entity", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorOccurred {
            get {
                return ResourceManager.GetString("ErrorOccurred", resourceCulture);
            }
        }
        
        public static string ExcelFileFilter {
            get {
                return ResourceManager.GetString("ExcelFileFilter", resourceCulture);
            }
        }
        
        public static string ExcelFilesFormat {
            get {
                return ResourceManager.GetString("ExcelFilesFormat", resourceCulture);
            }
        }
        
        public static string ExcelFilter {
            get {
                return ResourceManager.GetString("ExcelFilter", resourceCulture);
            }
        }
        
        public static string Executing {
            get {
                return ResourceManager.GetString("Executing", resourceCulture);
            }
        }
        
        public static string ExportProcessing {
            get {
                return ResourceManager.GetString("ExportProcessing", resourceCulture);
            }
        }
        
        public static string ExpressAddress {
            get {
                return ResourceManager.GetString("ExpressAddress", resourceCulture);
            }
        }
        
        public static string ExpressBirthDate {
            get {
                return ResourceManager.GetString("ExpressBirthDate", resourceCulture);
            }
        }
        
        public static string ExpressButtonComments {
            get {
                return ResourceManager.GetString("ExpressButtonComments", resourceCulture);
            }
        }
        
        public static string ExpressComboGender {
            get {
                return ResourceManager.GetString("ExpressComboGender", resourceCulture);
            }
        }
        
        public static string ExpressLabelCode {
            get {
                return ResourceManager.GetString("ExpressLabelCode", resourceCulture);
            }
        }
        
        public static string ExpressLabelEmail {
            get {
                return ResourceManager.GetString("ExpressLabelEmail", resourceCulture);
            }
        }
        
        public static string ExpressLabelFax {
            get {
                return ResourceManager.GetString("ExpressLabelFax", resourceCulture);
            }
        }
        
        public static string ExpressLabelLastName {
            get {
                return ResourceManager.GetString("ExpressLabelLastName", resourceCulture);
            }
        }
        
        public static string ExpressLabelMiddleName {
            get {
                return ResourceManager.GetString("ExpressLabelMiddleName", resourceCulture);
            }
        }
        
        public static string ExpressLabelMobile {
            get {
                return ResourceManager.GetString("ExpressLabelMobile", resourceCulture);
            }
        }
        
        public static string ExpressLabelName {
            get {
                return ResourceManager.GetString("ExpressLabelName", resourceCulture);
            }
        }
        
        public static string ExpressLabelNickName {
            get {
                return ResourceManager.GetString("ExpressLabelNickName", resourceCulture);
            }
        }
        
        public static string ExpressLabelPhone {
            get {
                return ResourceManager.GetString("ExpressLabelPhone", resourceCulture);
            }
        }
        
        public static string ExpressMaskCode {
            get {
                return ResourceManager.GetString("ExpressMaskCode", resourceCulture);
            }
        }
        
        public static string ExpressMaskEmail {
            get {
                return ResourceManager.GetString("ExpressMaskEmail", resourceCulture);
            }
        }
        
        public static string ExpressMaskFax {
            get {
                return ResourceManager.GetString("ExpressMaskFax", resourceCulture);
            }
        }
        
        public static string ExpressMaskFirstName {
            get {
                return ResourceManager.GetString("ExpressMaskFirstName", resourceCulture);
            }
        }
        
        public static string ExpressMaskLastName {
            get {
                return ResourceManager.GetString("ExpressMaskLastName", resourceCulture);
            }
        }
        
        public static string ExpressMaskMiddleName {
            get {
                return ResourceManager.GetString("ExpressMaskMiddleName", resourceCulture);
            }
        }
        
        public static string ExpressMaskMobile {
            get {
                return ResourceManager.GetString("ExpressMaskMobile", resourceCulture);
            }
        }
        
        public static string ExpressMaskNickName {
            get {
                return ResourceManager.GetString("ExpressMaskNickName", resourceCulture);
            }
        }
        
        public static string ExpressMaskPhone {
            get {
                return ResourceManager.GetString("ExpressMaskPhone", resourceCulture);
            }
        }
        
        public static string ExpressQuantityClients {
            get {
                return ResourceManager.GetString("ExpressQuantityClients", resourceCulture);
            }
        }
        
        public static string ExpressQuantityContacts {
            get {
                return ResourceManager.GetString("ExpressQuantityContacts", resourceCulture);
            }
        }
        
        public static string ExtendDescription {
            get {
                return ResourceManager.GetString("ExtendDescription", resourceCulture);
            }
        }
        
        public static string FailedInitializingScanner {
            get {
                return ResourceManager.GetString("FailedInitializingScanner", resourceCulture);
            }
        }
        
        public static string FailedLoadingAccountParameters {
            get {
                return ResourceManager.GetString("FailedLoadingAccountParameters", resourceCulture);
            }
        }
        
        public static string FailedLoadingAccountProfiles {
            get {
                return ResourceManager.GetString("FailedLoadingAccountProfiles", resourceCulture);
            }
        }
        
        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }
        
        public static string Female {
            get {
                return ResourceManager.GetString("Female", resourceCulture);
            }
        }
        
        public static string FemaleDefaultText {
            get {
                return ResourceManager.GetString("FemaleDefaultText", resourceCulture);
            }
        }
        
        public static string FewOrdersDoesNotMeetRequirements {
            get {
                return ResourceManager.GetString("FewOrdersDoesNotMeetRequirements", resourceCulture);
            }
        }
        
        public static string FinalizeAmendments {
            get {
                return ResourceManager.GetString("FinalizeAmendments", resourceCulture);
            }
        }
        
        public static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }
        
        public static string First_name {
            get {
                return ResourceManager.GetString("First_name", resourceCulture);
            }
        }
        
        public static string Flag {
            get {
                return ResourceManager.GetString("Flag", resourceCulture);
            }
        }
        
        public static string FlagResult {
            get {
                return ResourceManager.GetString("FlagResult", resourceCulture);
            }
        }
        
        public static string FormEditSalesman {
            get {
                return ResourceManager.GetString("FormEditSalesman", resourceCulture);
            }
        }
        
        public static string Format_Porcentage {
            get {
                return ResourceManager.GetString("Format_Porcentage", resourceCulture);
            }
        }
        
        public static string GSRECity {
            get {
                return ResourceManager.GetString("GSRECity", resourceCulture);
            }
        }
        
        public static string GSRECityActive {
            get {
                return ResourceManager.GetString("GSRECityActive", resourceCulture);
            }
        }
        
        public static string GSRECityState {
            get {
                return ResourceManager.GetString("GSRECityState", resourceCulture);
            }
        }
        
        public static string GUSEActive {
            get {
                return ResourceManager.GetString("GUSEActive", resourceCulture);
            }
        }
        
        public static string GUSEState {
            get {
                return ResourceManager.GetString("GUSEState", resourceCulture);
            }
        }
        
        public static string Gender_Any {
            get {
                return ResourceManager.GetString("Gender_Any", resourceCulture);
            }
        }
        
        public static string Gender_Female {
            get {
                return ResourceManager.GetString("Gender_Female", resourceCulture);
            }
        }
        
        public static string Gender_Male {
            get {
                return ResourceManager.GetString("Gender_Male", resourceCulture);
            }
        }
        
        public static string Gender_NotSpecified {
            get {
                return ResourceManager.GetString("Gender_NotSpecified", resourceCulture);
            }
        }
        
        public static string General_StatusActive {
            get {
                return ResourceManager.GetString("General_StatusActive", resourceCulture);
            }
        }
        
        public static string GeneratingReport {
            get {
                return ResourceManager.GetString("GeneratingReport", resourceCulture);
            }
        }
        
        public static string GridControlLoadText {
            get {
                return ResourceManager.GetString("GridControlLoadText", resourceCulture);
            }
        }
        
        public static string GridControlLoadingText {
            get {
                return ResourceManager.GetString("GridControlLoadingText", resourceCulture);
            }
        }
        
        public static string GridFilter {
            get {
                return ResourceManager.GetString("GridFilter", resourceCulture);
            }
        }
        
        public static string GridGetDataInProcess {
            get {
                return ResourceManager.GetString("GridGetDataInProcess", resourceCulture);
            }
        }
        
        public static string GridNameEditInvoice {
            get {
                return ResourceManager.GetString("GridNameEditInvoice", resourceCulture);
            }
        }
        
        public static string Grid_ButtonCaption_Delete {
            get {
                return ResourceManager.GetString("Grid_ButtonCaption_Delete", resourceCulture);
            }
        }
        
        public static string Grid_ButtonCaption_Log {
            get {
                return ResourceManager.GetString("Grid_ButtonCaption_Log", resourceCulture);
            }
        }
        
        public static string Grid_ButtonCaption_View {
            get {
                return ResourceManager.GetString("Grid_ButtonCaption_View", resourceCulture);
            }
        }
        
        public static string HeaderText_Activity {
            get {
                return ResourceManager.GetString("HeaderText_Activity", resourceCulture);
            }
        }
        
        public static string HeldTransactions {
            get {
                return ResourceManager.GetString("HeldTransactions", resourceCulture);
            }
        }
        
        public static string HighRange {
            get {
                return ResourceManager.GetString("HighRange", resourceCulture);
            }
        }
        
        public static string HistoryHeaders {
            get {
                return ResourceManager.GetString("HistoryHeaders", resourceCulture);
            }
        }
        
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        public static string IdPayment {
            get {
                return ResourceManager.GetString("IdPayment", resourceCulture);
            }
        }
        
        public static string ImportPayer {
            get {
                return ResourceManager.GetString("ImportPayer", resourceCulture);
            }
        }
        
        public static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }
        
        public static string IncludesBarcode {
            get {
                return ResourceManager.GetString("IncludesBarcode", resourceCulture);
            }
        }
        
        public static string InfoLabelMessage {
            get {
                return ResourceManager.GetString("InfoLabelMessage", resourceCulture);
            }
        }
        
        public static string Information_message {
            get {
                return ResourceManager.GetString("Information_message", resourceCulture);
            }
        }
        
        public static string InitialLoadingForm {
            get {
                return ResourceManager.GetString("InitialLoadingForm", resourceCulture);
            }
        }
        
        public static string InitializingScanner {
            get {
                return ResourceManager.GetString("InitializingScanner", resourceCulture);
            }
        }
        
        public static string InternationalSearch {
            get {
                return ResourceManager.GetString("InternationalSearch", resourceCulture);
            }
        }
        
        public static string Invoice {
            get {
                return ResourceManager.GetString("Invoice", resourceCulture);
            }
        }
        
        public static string InvoiceClientConfirm {
            get {
                return ResourceManager.GetString("InvoiceClientConfirm", resourceCulture);
            }
        }
        
        public static string InvoiceClientSuccess {
            get {
                return ResourceManager.GetString("InvoiceClientSuccess", resourceCulture);
            }
        }
        
        public static string Invoice_code {
            get {
                return ResourceManager.GetString("Invoice_code", resourceCulture);
            }
        }
        
        public static string Invoice_date {
            get {
                return ResourceManager.GetString("Invoice_date", resourceCulture);
            }
        }
        
        public static string InvoicesWithinDeals {
            get {
                return ResourceManager.GetString("InvoicesWithinDeals", resourceCulture);
            }
        }
        
        public static string Keep {
            get {
                return ResourceManager.GetString("Keep", resourceCulture);
            }
        }
        
        public static string LIS_Audit_StandingOrderAuditEntry {
            get {
                return ResourceManager.GetString("LIS_Audit_StandingOrderAuditEntry", resourceCulture);
            }
        }
        
        public static string LIS_Grid_Case_of_StandingOrderAudit {
            get {
                return ResourceManager.GetString("LIS_Grid_Case_of_StandingOrderAudit", resourceCulture);
            }
        }
        
        public static string LIS_Grid_Documents_of_CaseEntry {
            get {
                return ResourceManager.GetString("LIS_Grid_Documents_of_CaseEntry", resourceCulture);
            }
        }
        
        public static string LabelBirthdate {
            get {
                return ResourceManager.GetString("LabelBirthdate", resourceCulture);
            }
        }
        
        public static string LabelLoading {
            get {
                return ResourceManager.GetString("LabelLoading", resourceCulture);
            }
        }
        
        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }
        
        public static string Last_name {
            get {
                return ResourceManager.GetString("Last_name", resourceCulture);
            }
        }
        
        public static string LineChart {
            get {
                return ResourceManager.GetString("LineChart", resourceCulture);
            }
        }
        
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        public static string Loading1 {
            get {
                return ResourceManager.GetString("Loading1", resourceCulture);
            }
        }
        
        public static string LoadingAccountParameters {
            get {
                return ResourceManager.GetString("LoadingAccountParameters", resourceCulture);
            }
        }
        
        public static string LoadingData {
            get {
                return ResourceManager.GetString("LoadingData", resourceCulture);
            }
        }
        
        public static string LoadingDataMessageText {
            get {
                return ResourceManager.GetString("LoadingDataMessageText", resourceCulture);
            }
        }
        
        public static string LoadingScannerSuccessful {
            get {
                return ResourceManager.GetString("LoadingScannerSuccessful", resourceCulture);
            }
        }
        
        public static string LoadingSettings {
            get {
                return ResourceManager.GetString("LoadingSettings", resourceCulture);
            }
        }
        
        public static string Loading_Clients {
            get {
                return ResourceManager.GetString("Loading_Clients", resourceCulture);
            }
        }
        
        public static string Loading_Contacts {
            get {
                return ResourceManager.GetString("Loading_Contacts", resourceCulture);
            }
        }
        
        public static string LoagindAoeTypes_ {
            get {
                return ResourceManager.GetString("LoagindAoeTypes_", resourceCulture);
            }
        }
        
        public static string LogAdditionalCopies {
            get {
                return ResourceManager.GetString("LogAdditionalCopies", resourceCulture);
            }
        }
        
        public static string LogBilling {
            get {
                return ResourceManager.GetString("LogBilling", resourceCulture);
            }
        }
        
        public static string LogBillingFees {
            get {
                return ResourceManager.GetString("LogBillingFees", resourceCulture);
            }
        }
        
        public static string LogCases {
            get {
                return ResourceManager.GetString("LogCases", resourceCulture);
            }
        }
        
        public static string LogComments {
            get {
                return ResourceManager.GetString("LogComments", resourceCulture);
            }
        }
        
        public static string LogDocuments {
            get {
                return ResourceManager.GetString("LogDocuments", resourceCulture);
            }
        }
        
        public static string LogMedicalNecessity {
            get {
                return ResourceManager.GetString("LogMedicalNecessity", resourceCulture);
            }
        }
        
        public static string LogOptions {
            get {
                return ResourceManager.GetString("LogOptions", resourceCulture);
            }
        }
        
        public static string LogoFilterFiles {
            get {
                return ResourceManager.GetString("LogoFilterFiles", resourceCulture);
            }
        }
        
        public static string LongYearDateFormat {
            get {
                return ResourceManager.GetString("LongYearDateFormat", resourceCulture);
            }
        }
        
        public static string LowRange {
            get {
                return ResourceManager.GetString("LowRange", resourceCulture);
            }
        }
        
        public static string Male {
            get {
                return ResourceManager.GetString("Male", resourceCulture);
            }
        }
        
        public static string MaleDefaultText {
            get {
                return ResourceManager.GetString("MaleDefaultText", resourceCulture);
            }
        }
        
        public static string MessageSaving {
            get {
                return ResourceManager.GetString("MessageSaving", resourceCulture);
            }
        }
        
        public static string Messages {
            get {
                return ResourceManager.GetString("Messages", resourceCulture);
            }
        }
        
        public static string MiddleName {
            get {
                return ResourceManager.GetString("MiddleName", resourceCulture);
            }
        }
        
        public static string Mobile {
            get {
                return ResourceManager.GetString("Mobile", resourceCulture);
            }
        }
        
        public static string MsgPleasewait {
            get {
                return ResourceManager.GetString("MsgPleasewait", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NamesExist {
            get {
                return ResourceManager.GetString("NamesExist", resourceCulture);
            }
        }
        
        public static string NickName {
            get {
                return ResourceManager.GetString("NickName", resourceCulture);
            }
        }
        
        public static string NoPatientFoundId {
            get {
                return ResourceManager.GetString("NoPatientFoundId", resourceCulture);
            }
        }
        
        public static string NoneReview {
            get {
                return ResourceManager.GetString("NoneReview", resourceCulture);
            }
        }
        
        public static string NotActive {
            get {
                return ResourceManager.GetString("NotActive", resourceCulture);
            }
        }
        
        public static string NotExistAccountPayment {
            get {
                return ResourceManager.GetString("NotExistAccountPayment", resourceCulture);
            }
        }
        
        public static string NotReported {
            get {
                return ResourceManager.GetString("NotReported", resourceCulture);
            }
        }
        
        public static string Notifying {
            get {
                return ResourceManager.GetString("Notifying", resourceCulture);
            }
        }
        
        public static string OKYes {
            get {
                return ResourceManager.GetString("OKYes", resourceCulture);
            }
        }
        
        public static string OK_ {
            get {
                return ResourceManager.GetString("OK_", resourceCulture);
            }
        }
        
        public static string ObtainingComments {
            get {
                return ResourceManager.GetString("ObtainingComments", resourceCulture);
            }
        }
        
        public static string OccurrencyTextIndexDate {
            get {
                return ResourceManager.GetString("OccurrencyTextIndexDate", resourceCulture);
            }
        }
        
        public static string OkConfirmationResourceTextMessage {
            get {
                return ResourceManager.GetString("OkConfirmationResourceTextMessage", resourceCulture);
            }
        }
        
        public static string OlderResults {
            get {
                return ResourceManager.GetString("OlderResults", resourceCulture);
            }
        }
        
        public static string OpenButtonText {
            get {
                return ResourceManager.GetString("OpenButtonText", resourceCulture);
            }
        }
        
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        public static string OrderCode {
            get {
                return ResourceManager.GetString("OrderCode", resourceCulture);
            }
        }
        
        public static string OrderConcurrenceAlertCaption {
            get {
                return ResourceManager.GetString("OrderConcurrenceAlertCaption", resourceCulture);
            }
        }
        
        public static string OrderControlNumber {
            get {
                return ResourceManager.GetString("OrderControlNumber", resourceCulture);
            }
        }
        
        public static string OrderInformation {
            get {
                return ResourceManager.GetString("OrderInformation", resourceCulture);
            }
        }
        
        public static string Paid {
            get {
                return ResourceManager.GetString("Paid", resourceCulture);
            }
        }
        
        public static string PaidExceededRemainingAmount {
            get {
                return ResourceManager.GetString("PaidExceededRemainingAmount", resourceCulture);
            }
        }
        
        public static string Partial {
            get {
                return ResourceManager.GetString("Partial", resourceCulture);
            }
        }
        
        public static string Patient {
            get {
                return ResourceManager.GetString("Patient", resourceCulture);
            }
        }
        
        public static string PatientLabel {
            get {
                return ResourceManager.GetString("PatientLabel", resourceCulture);
            }
        }
        
        public static string PatientOrder {
            get {
                return ResourceManager.GetString("PatientOrder", resourceCulture);
            }
        }
        
        public static string PatientResponsibility {
            get {
                return ResourceManager.GetString("PatientResponsibility", resourceCulture);
            }
        }
        
        public static string PatientResult_Button_SummarizeDocuments {
            get {
                return ResourceManager.GetString("PatientResult_Button_SummarizeDocuments", resourceCulture);
            }
        }
        
        public static string Patient_MedicalLegalAffairsRepresentative {
            get {
                return ResourceManager.GetString("Patient_MedicalLegalAffairsRepresentative", resourceCulture);
            }
        }
        
        public static string Patient_ResponsibleParty {
            get {
                return ResourceManager.GetString("Patient_ResponsibleParty", resourceCulture);
            }
        }
        
        public static string Patient_responsibility {
            get {
                return ResourceManager.GetString("Patient_responsibility", resourceCulture);
            }
        }
        
        public static string PayerAlert {
            get {
                return ResourceManager.GetString("PayerAlert", resourceCulture);
            }
        }
        
        public static string PaymentFromOtherResource {
            get {
                return ResourceManager.GetString("PaymentFromOtherResource", resourceCulture);
            }
        }
        
        public static string Payment_ID {
            get {
                return ResourceManager.GetString("Payment_ID", resourceCulture);
            }
        }
        
        public static string PermittedDiagnosisRuleRedirectionToTheEdition {
            get {
                return ResourceManager.GetString("PermittedDiagnosisRuleRedirectionToTheEdition", resourceCulture);
            }
        }
        
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        public static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }
        
        public static string PleaseWaitPopulatingDiagnosySourceThatServiceHasBeenSelectedhasNoForPlugin {
            get {
                return ResourceManager.GetString("PleaseWaitPopulatingDiagnosySourceThatServiceHasBeenSelectedhasNoForPlugin", resourceCulture);
            }
        }
        
        public static string PleaseWaitPopulatingServices {
            get {
                return ResourceManager.GetString("PleaseWaitPopulatingServices", resourceCulture);
            }
        }
        
        public static string PleaseWaitWeAreProcessingYourRequest {
            get {
                return ResourceManager.GetString("PleaseWaitWeAreProcessingYourRequest", resourceCulture);
            }
        }
        
        public static string PreparingLabels {
            get {
                return ResourceManager.GetString("PreparingLabels", resourceCulture);
            }
        }
        
        public static string Previous_patient_responsibility {
            get {
                return ResourceManager.GetString("Previous_patient_responsibility", resourceCulture);
            }
        }
        
        public static string Printing {
            get {
                return ResourceManager.GetString("Printing", resourceCulture);
            }
        }
        
        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }
        
        public static string ProcessingInformation {
            get {
                return ResourceManager.GetString("ProcessingInformation", resourceCulture);
            }
        }
        
        public static string ProcessingRelation {
            get {
                return ResourceManager.GetString("ProcessingRelation", resourceCulture);
            }
        }
        
        public static string ProcessingReports {
            get {
                return ResourceManager.GetString("ProcessingReports", resourceCulture);
            }
        }
        
        public static string ProgressWindowTextProcessingOrders {
            get {
                return ResourceManager.GetString("ProgressWindowTextProcessingOrders", resourceCulture);
            }
        }
        
        public static string PrplareDocument {
            get {
                return ResourceManager.GetString("PrplareDocument", resourceCulture);
            }
        }
        
        public static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        public static string Ranges {
            get {
                return ResourceManager.GetString("Ranges", resourceCulture);
            }
        }
        
        public static string ReadingResultsArchive {
            get {
                return ResourceManager.GetString("ReadingResultsArchive", resourceCulture);
            }
        }
        
        public static string ReferenceRange {
            get {
                return ResourceManager.GetString("ReferenceRange", resourceCulture);
            }
        }
        
        public static string Released {
            get {
                return ResourceManager.GetString("Released", resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        public static string RemoveButtonText {
            get {
                return ResourceManager.GetString("RemoveButtonText", resourceCulture);
            }
        }
        
        public static string RemovedAutoValidation {
            get {
                return ResourceManager.GetString("RemovedAutoValidation", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Messages_10 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Messages_10", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Messages_11 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Messages_11", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Messages_12 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Messages_12", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Messages_13 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Messages_13", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Messages_15 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Messages_15", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Messages_17 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Messages_17", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Messages_18 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Messages_18", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Messages_19 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Messages_19", resourceCulture);
            }
        }
        
        public static string Renlavia_Navigation_Question_2 {
            get {
                return ResourceManager.GetString("Renlavia_Navigation_Question_2", resourceCulture);
            }
        }
        
        public static string ReportAsResults {
            get {
                return ResourceManager.GetString("ReportAsResults", resourceCulture);
            }
        }
        
        public static string ReportComments {
            get {
                return ResourceManager.GetString("ReportComments", resourceCulture);
            }
        }
        
        public static string ReportHasBeenPrinted {
            get {
                return ResourceManager.GetString("ReportHasBeenPrinted", resourceCulture);
            }
        }
        
        public static string ReportTransmitOptionNotAvailable {
            get {
                return ResourceManager.GetString("ReportTransmitOptionNotAvailable", resourceCulture);
            }
        }
        
        public static string RequisitionCode {
            get {
                return ResourceManager.GetString("RequisitionCode", resourceCulture);
            }
        }
        
        public static string Result {
            get {
                return ResourceManager.GetString("Result", resourceCulture);
            }
        }
        
        public static string ResultDeltaChecktext {
            get {
                return ResourceManager.GetString("ResultDeltaChecktext", resourceCulture);
            }
        }
        
        public static string ResultDiscardedDueToInconsistency {
            get {
                return ResourceManager.GetString("ResultDiscardedDueToInconsistency", resourceCulture);
            }
        }
        
        public static string ResultField {
            get {
                return ResourceManager.GetString("ResultField", resourceCulture);
            }
        }
        
        public static string ResultRRCalculatingOlderResults {
            get {
                return ResourceManager.GetString("ResultRRCalculatingOlderResults", resourceCulture);
            }
        }
        
        public static string ResultRRPleaseWait {
            get {
                return ResourceManager.GetString("ResultRRPleaseWait", resourceCulture);
            }
        }
        
        public static string Results {
            get {
                return ResourceManager.GetString("Results", resourceCulture);
            }
        }
        
        public static string RetrievingData {
            get {
                return ResourceManager.GetString("RetrievingData", resourceCulture);
            }
        }
        
        public static string Reviewed {
            get {
                return ResourceManager.GetString("Reviewed", resourceCulture);
            }
        }
        
        public static string STATUS_ANALYTICAL {
            get {
                return ResourceManager.GetString("STATUS_ANALYTICAL", resourceCulture);
            }
        }
        
        public static string STATUS_DELETED {
            get {
                return ResourceManager.GetString("STATUS_DELETED", resourceCulture);
            }
        }
        
        public static string STATUS_NEW {
            get {
                return ResourceManager.GetString("STATUS_NEW", resourceCulture);
            }
        }
        
        public static string STATUS_VALIDATED {
            get {
                return ResourceManager.GetString("STATUS_VALIDATED", resourceCulture);
            }
        }
        
        public static string Salesman {
            get {
                return ResourceManager.GetString("Salesman", resourceCulture);
            }
        }
        
        public static string SampleIDs {
            get {
                return ResourceManager.GetString("SampleIDs", resourceCulture);
            }
        }
        
        public static string SampleType {
            get {
                return ResourceManager.GetString("SampleType", resourceCulture);
            }
        }
        
        public static string Satus {
            get {
                return ResourceManager.GetString("Satus", resourceCulture);
            }
        }
        
        public static string Saving {
            get {
                return ResourceManager.GetString("Saving", resourceCulture);
            }
        }
        
        public static string SavingBillingSetting {
            get {
                return ResourceManager.GetString("SavingBillingSetting", resourceCulture);
            }
        }
        
        public static string Saving_Clients {
            get {
                return ResourceManager.GetString("Saving_Clients", resourceCulture);
            }
        }
        
        public static string Saving_Comments {
            get {
                return ResourceManager.GetString("Saving_Comments", resourceCulture);
            }
        }
        
        public static string ScannerSDKInitialized {
            get {
                return ResourceManager.GetString("ScannerSDKInitialized", resourceCulture);
            }
        }
        
        public static string ScannerSDKNotInstalled {
            get {
                return ResourceManager.GetString("ScannerSDKNotInstalled", resourceCulture);
            }
        }
        
        public static string SearchButtonText {
            get {
                return ResourceManager.GetString("SearchButtonText", resourceCulture);
            }
        }
        
        public static string SearchingCasesText {
            get {
                return ResourceManager.GetString("SearchingCasesText", resourceCulture);
            }
        }
        
        public static string SearchingClients {
            get {
                return ResourceManager.GetString("SearchingClients", resourceCulture);
            }
        }
        
        public static string SearchingServerMatchDestination {
            get {
                return ResourceManager.GetString("SearchingServerMatchDestination", resourceCulture);
            }
        }
        
        public static string SearchingStatus {
            get {
                return ResourceManager.GetString("SearchingStatus", resourceCulture);
            }
        }
        
        public static string SelectClient {
            get {
                return ResourceManager.GetString("SelectClient", resourceCulture);
            }
        }
        
        public static string SelectPaymentMethod {
            get {
                return ResourceManager.GetString("SelectPaymentMethod", resourceCulture);
            }
        }
        
        public static string SelectReportsToExport {
            get {
                return ResourceManager.GetString("SelectReportsToExport", resourceCulture);
            }
        }
        
        public static string SelectedDayOfMonthValuesNumbersPattern {
            get {
                return ResourceManager.GetString("SelectedDayOfMonthValuesNumbersPattern", resourceCulture);
            }
        }
        
        public static string SelectedDayOfMonthValuesWordsPattern {
            get {
                return ResourceManager.GetString("SelectedDayOfMonthValuesWordsPattern", resourceCulture);
            }
        }
        
        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        public static string SendAll {
            get {
                return ResourceManager.GetString("SendAll", resourceCulture);
            }
        }
        
        public static string SharingResults {
            get {
                return ResourceManager.GetString("SharingResults", resourceCulture);
            }
        }
        
        public static string ShortDateFormat {
            get {
                return ResourceManager.GetString("ShortDateFormat", resourceCulture);
            }
        }
        
        public static string ShortName {
            get {
                return ResourceManager.GetString("ShortName", resourceCulture);
            }
        }
        
        public static string ShowCases {
            get {
                return ResourceManager.GetString("ShowCases", resourceCulture);
            }
        }
        
        public static string ShowDocuments {
            get {
                return ResourceManager.GetString("ShowDocuments", resourceCulture);
            }
        }
        
        public static string SplashCaption {
            get {
                return ResourceManager.GetString("SplashCaption", resourceCulture);
            }
        }
        
        public static string SplashLoadingDescription {
            get {
                return ResourceManager.GetString("SplashLoadingDescription", resourceCulture);
            }
        }
        
        public static string SplashLoadingTransactions {
            get {
                return ResourceManager.GetString("SplashLoadingTransactions", resourceCulture);
            }
        }
        
        public static string SplashRemovingDescription {
            get {
                return ResourceManager.GetString("SplashRemovingDescription", resourceCulture);
            }
        }
        
        public static string SplashUpdateData {
            get {
                return ResourceManager.GetString("SplashUpdateData", resourceCulture);
            }
        }
        
        public static string SplashUpdateDataCancel {
            get {
                return ResourceManager.GetString("SplashUpdateDataCancel", resourceCulture);
            }
        }
        
        public static string StandingOrderAuditMenuCaption {
            get {
                return ResourceManager.GetString("StandingOrderAuditMenuCaption", resourceCulture);
            }
        }
        
        public static string StartSearch {
            get {
                return ResourceManager.GetString("StartSearch", resourceCulture);
            }
        }
        
        public static string StatisticsByReferenceLAbs {
            get {
                return ResourceManager.GetString("StatisticsByReferenceLAbs", resourceCulture);
            }
        }
        
        public static string StatisticsReport {
            get {
                return ResourceManager.GetString("StatisticsReport", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string StatusActivated {
            get {
                return ResourceManager.GetString("StatusActivated", resourceCulture);
            }
        }
        
        public static string StatusDeactivated {
            get {
                return ResourceManager.GetString("StatusDeactivated", resourceCulture);
            }
        }
        
        public static string StatusLabel {
            get {
                return ResourceManager.GetString("StatusLabel", resourceCulture);
            }
        }
        
        public static string TRACE_MSG_SUBSCRIBER_BILLING_EMS_REMOVED {
            get {
                return ResourceManager.GetString("TRACE_MSG_SUBSCRIBER_BILLING_EMS_REMOVED", resourceCulture);
            }
        }
        
        public static string Tables {
            get {
                return ResourceManager.GetString("Tables", resourceCulture);
            }
        }
        
        public static string TestCode {
            get {
                return ResourceManager.GetString("TestCode", resourceCulture);
            }
        }
        
        public static string TestName {
            get {
                return ResourceManager.GetString("TestName", resourceCulture);
            }
        }
        
        public static string TestPrice {
            get {
                return ResourceManager.GetString("TestPrice", resourceCulture);
            }
        }
        
        public static string TestsTabTitle {
            get {
                return ResourceManager.GetString("TestsTabTitle", resourceCulture);
            }
        }
        
        public static string There_is_an_incongruity_between_the_gender_of_client_and_the_selected_diag {
            get {
                return ResourceManager.GetString("There_is_an_incongruity_between_the_gender_of_client_and_the_selected_diag", resourceCulture);
            }
        }
        
        public static string Transmission {
            get {
                return ResourceManager.GetString("Transmission", resourceCulture);
            }
        }
        
        public static string TypeLabel {
            get {
                return ResourceManager.GetString("TypeLabel", resourceCulture);
            }
        }
        
        public static string TypeReasonVoidInvoice {
            get {
                return ResourceManager.GetString("TypeReasonVoidInvoice", resourceCulture);
            }
        }
        
        public static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }
        
        public static string UnpecifiedValidationError {
            get {
                return ResourceManager.GetString("UnpecifiedValidationError", resourceCulture);
            }
        }
        
        public static string UploadingPayments {
            get {
                return ResourceManager.GetString("UploadingPayments", resourceCulture);
            }
        }
        
        public static string UsernameLabel {
            get {
                return ResourceManager.GetString("UsernameLabel", resourceCulture);
            }
        }
        
        public static string VersionCaption {
            get {
                return ResourceManager.GetString("VersionCaption", resourceCulture);
            }
        }
        
        public static string ViewAuditDetailsCaption {
            get {
                return ResourceManager.GetString("ViewAuditDetailsCaption", resourceCulture);
            }
        }
        
        public static string ViewAuditRemoveCaption {
            get {
                return ResourceManager.GetString("ViewAuditRemoveCaption", resourceCulture);
            }
        }
        
        public static string ViewDetailsTitle {
            get {
                return ResourceManager.GetString("ViewDetailsTitle", resourceCulture);
            }
        }
        
        public static string Void {
            get {
                return ResourceManager.GetString("Void", resourceCulture);
            }
        }
        
        public static string Voiding {
            get {
                return ResourceManager.GetString("Voiding", resourceCulture);
            }
        }
        
        public static string WaintingMessage_ForCM {
            get {
                return ResourceManager.GetString("WaintingMessage_ForCM", resourceCulture);
            }
        }
        
        public static string Warning_f {
            get {
                return ResourceManager.GetString("Warning_f", resourceCulture);
            }
        }
        
        public static string WorklistGenerateAlert {
            get {
                return ResourceManager.GetString("WorklistGenerateAlert", resourceCulture);
            }
        }
        
        public static string Zero {
            get {
                return ResourceManager.GetString("Zero", resourceCulture);
            }
        }
        
        public static string _Client {
            get {
                return ResourceManager.GetString("_Client", resourceCulture);
            }
        }
        
        public static string _Unit {
            get {
                return ResourceManager.GetString("_Unit", resourceCulture);
            }
        }
        
        public static string btnGenerateReceiptCaption {
            get {
                return ResourceManager.GetString("btnGenerateReceiptCaption", resourceCulture);
            }
        }
        
        public static string cbNormalRatio {
            get {
                return ResourceManager.GetString("cbNormalRatio", resourceCulture);
            }
        }
        
        public static string cbToxicologyRatio {
            get {
                return ResourceManager.GetString("cbToxicologyRatio", resourceCulture);
            }
        }
        
        public static string gcPrice {
            get {
                return ResourceManager.GetString("gcPrice", resourceCulture);
            }
        }
        
        public static string lblBillOnly {
            get {
                return ResourceManager.GetString("lblBillOnly", resourceCulture);
            }
        }
        
        public static string lblClients {
            get {
                return ResourceManager.GetString("lblClients", resourceCulture);
            }
        }
        
        public static string lblGeneral {
            get {
                return ResourceManager.GetString("lblGeneral", resourceCulture);
            }
        }
        
        public static string lblNormal {
            get {
                return ResourceManager.GetString("lblNormal", resourceCulture);
            }
        }
        
        public static string lblTitularity {
            get {
                return ResourceManager.GetString("lblTitularity", resourceCulture);
            }
        }
        
        public static string loading_dot {
            get {
                return ResourceManager.GetString("loading_dot", resourceCulture);
            }
        }
        
        public static string no {
            get {
                return ResourceManager.GetString("no", resourceCulture);
            }
        }
        
        public static string processing_dot {
            get {
                return ResourceManager.GetString("processing_dot", resourceCulture);
            }
        }
        
        public static string rbMicrobiology {
            get {
                return ResourceManager.GetString("rbMicrobiology", resourceCulture);
            }
        }
        
        public static string rbPathology {
            get {
                return ResourceManager.GetString("rbPathology", resourceCulture);
            }
        }
        
        public static string rbToxicology {
            get {
                return ResourceManager.GetString("rbToxicology", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap sent_billing {
            get {
                object obj = ResourceManager.GetObject("sent_billing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string wait {
            get {
                return ResourceManager.GetString("wait", resourceCulture);
            }
        }
        
        public static string yes {
            get {
                return ResourceManager.GetString("yes", resourceCulture);
            }
        }
        
        public static string Companie_ClientLicense {
            get {
                return ResourceManager.GetString("Companie_ClientLicense", resourceCulture);
            }
        }
        
        public static string CptCodes {
            get {
                return ResourceManager.GetString("CptCodes", resourceCulture);
            }
        }
        
        public static string PulledOrder2 {
            get {
                return ResourceManager.GetString("PulledOrder2", resourceCulture);
            }
        }
        
        public static string RetrievingOrderDetails {
            get {
                return ResourceManager.GetString("RetrievingOrderDetails", resourceCulture);
            }
        }
        
        public static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }
        
        public static string FindOrdersByPatient {
            get {
                return ResourceManager.GetString("FindOrdersByPatient", resourceCulture);
            }
        }
        
        public static string LoadingDeltaChecks {
            get {
                return ResourceManager.GetString("LoadingDeltaChecks", resourceCulture);
            }
        }
        
        public static string MeasuringUnit {
            get {
                return ResourceManager.GetString("MeasuringUnit", resourceCulture);
            }
        }
        
        public static string MenuOrdersSearch {
            get {
                return ResourceManager.GetString("MenuOrdersSearch", resourceCulture);
            }
        }
        
        public static string ReleaseManual {
            get {
                return ResourceManager.GetString("ReleaseManual", resourceCulture);
            }
        }
        
        public static string RemoveNoteBookItem {
            get {
                return ResourceManager.GetString("RemoveNoteBookItem", resourceCulture);
            }
        }
        
        public static string ResultAs {
            get {
                return ResourceManager.GetString("ResultAs", resourceCulture);
            }
        }
        
        public static string ResultScreenColumHeaderAbsolute {
            get {
                return ResourceManager.GetString("ResultScreenColumHeaderAbsolute", resourceCulture);
            }
        }
        
        public static string ResultScreenColumHeaderIsLess {
            get {
                return ResourceManager.GetString("ResultScreenColumHeaderIsLess", resourceCulture);
            }
        }
        
        public static string ResultScreenColumnHeaderDays {
            get {
                return ResourceManager.GetString("ResultScreenColumnHeaderDays", resourceCulture);
            }
        }
        
        public static string ResultScreenColumnHeaderDeltaCheck {
            get {
                return ResourceManager.GetString("ResultScreenColumnHeaderDeltaCheck", resourceCulture);
            }
        }
        
        public static string ResultScreenColumnHeaderDeltaValue {
            get {
                return ResourceManager.GetString("ResultScreenColumnHeaderDeltaValue", resourceCulture);
            }
        }
        
        public static string ResultScreenColumnHeaderIsMore {
            get {
                return ResourceManager.GetString("ResultScreenColumnHeaderIsMore", resourceCulture);
            }
        }
        
        public static string ResultScreenColumnHeaderPercent {
            get {
                return ResourceManager.GetString("ResultScreenColumnHeaderPercent", resourceCulture);
            }
        }
        
        public static string ResultScreenColumnHeaderValue {
            get {
                return ResourceManager.GetString("ResultScreenColumnHeaderValue", resourceCulture);
            }
        }
        
        public static string AddingRecord_Message {
            get {
                return ResourceManager.GetString("AddingRecord_Message", resourceCulture);
            }
        }
        
        public static string IModalForm_Is_Null {
            get {
                return ResourceManager.GetString("IModalForm_Is_Null", resourceCulture);
            }
        }
        
        public static string DeleteLabel {
            get {
                return ResourceManager.GetString("DeleteLabel", resourceCulture);
            }
        }
        
        public static string DetailsLabel {
            get {
                return ResourceManager.GetString("DetailsLabel", resourceCulture);
            }
        }
        
        public static string EditLabel {
            get {
                return ResourceManager.GetString("EditLabel", resourceCulture);
            }
        }
        
        public static string RequisitionPicker_LoadRequisition {
            get {
                return ResourceManager.GetString("RequisitionPicker_LoadRequisition", resourceCulture);
            }
        }
        
        public static string GridOptionsShowLabel {
            get {
                return ResourceManager.GetString("GridOptionsShowLabel", resourceCulture);
            }
        }
        
        public static string RequisitionBillable_Email_Ftp {
            get {
                return ResourceManager.GetString("RequisitionBillable_Email_Ftp", resourceCulture);
            }
        }
        
        public static string RequisitionAdditional_Fees {
            get {
                return ResourceManager.GetString("RequisitionAdditional_Fees", resourceCulture);
            }
        }
        
        public static string PreAnalyticalErrorsWindowFormTitle {
            get {
                return ResourceManager.GetString("PreAnalyticalErrorsWindowFormTitle", resourceCulture);
            }
        }
        
        public static string Cancel_Requisition {
            get {
                return ResourceManager.GetString("Cancel_Requisition", resourceCulture);
            }
        }
        
        public static string StandingOrdersFormTitle {
            get {
                return ResourceManager.GetString("StandingOrdersFormTitle", resourceCulture);
            }
        }
        
        public static string ResultHistory {
            get {
                return ResourceManager.GetString("ResultHistory", resourceCulture);
            }
        }
        
        public static string ResultEntryFormTitle {
            get {
                return ResourceManager.GetString("ResultEntryFormTitle", resourceCulture);
            }
        }
        
        public static string Serum_Tube_Labels {
            get {
                return ResourceManager.GetString("Serum_Tube_Labels", resourceCulture);
            }
        }
        
        public static string Abn {
            get {
                return ResourceManager.GetString("Abn", resourceCulture);
            }
        }
        
        public static string Alternative_assays {
            get {
                return ResourceManager.GetString("Alternative_assays", resourceCulture);
            }
        }
        
        public static string mnuMantRelTestReferenceLabConfiguration {
            get {
                return ResourceManager.GetString("mnuMantRelTestReferenceLabConfiguration", resourceCulture);
            }
        }
        
        public static string mnuAOEByTest {
            get {
                return ResourceManager.GetString("mnuAOEByTest", resourceCulture);
            }
        }
        
        public static string toolMedicationAdjust {
            get {
                return ResourceManager.GetString("toolMedicationAdjust", resourceCulture);
            }
        }
        
        public static string tests_type_justified_results {
            get {
                return ResourceManager.GetString("tests_type_justified_results", resourceCulture);
            }
        }
        
        public static string CreationDate {
            get {
                return ResourceManager.GetString("CreationDate", resourceCulture);
            }
        }
        
        public static string FileNameRexExpression {
            get {
                return ResourceManager.GetString("FileNameRexExpression", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string Path {
            get {
                return ResourceManager.GetString("Path", resourceCulture);
            }
        }
        
        public static string TransactionProcessingDataForScannedBarcode {
            get {
                return ResourceManager.GetString("TransactionProcessingDataForScannedBarcode", resourceCulture);
            }
        }
        
        public static string UserFirstName {
            get {
                return ResourceManager.GetString("UserFirstName", resourceCulture);
            }
        }
        
        public static string UserLastName {
            get {
                return ResourceManager.GetString("UserLastName", resourceCulture);
            }
        }
        
        public static string DataDownloading {
            get {
                return ResourceManager.GetString("DataDownloading", resourceCulture);
            }
        }
        
        public static string DataWaitingPlease {
            get {
                return ResourceManager.GetString("DataWaitingPlease", resourceCulture);
            }
        }
        
        public static string ButtonLoadStackedOrders {
            get {
                return ResourceManager.GetString("ButtonLoadStackedOrders", resourceCulture);
            }
        }
        
        public static string EditActionReview {
            get {
                return ResourceManager.GetString("EditActionReview", resourceCulture);
            }
        }
        
        public static string Reports_Header {
            get {
                return ResourceManager.GetString("Reports_Header", resourceCulture);
            }
        }
        
        public static string ResultReport_Title {
            get {
                return ResourceManager.GetString("ResultReport_Title", resourceCulture);
            }
        }
        
        public static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        
        public static string Report_Technician_Short {
            get {
                return ResourceManager.GetString("Report_Technician_Short", resourceCulture);
            }
        }
        
        public static string Microbiology_AuditTestResults_DisplayFormat {
            get {
                return ResourceManager.GetString("Microbiology_AuditTestResults_DisplayFormat", resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return ResourceManager.GetString("Refresh", resourceCulture);
            }
        }
        
        public static string Reset {
            get {
                return ResourceManager.GetString("Reset", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string DeleteConfirmationMessage {
            get {
                return ResourceManager.GetString("DeleteConfirmationMessage", resourceCulture);
            }
        }
        
        public static string PatientPickerCode {
            get {
                return ResourceManager.GetString("PatientPickerCode", resourceCulture);
            }
        }
        
        public static string PatientPickerLastName {
            get {
                return ResourceManager.GetString("PatientPickerLastName", resourceCulture);
            }
        }
        
        public static string PatientPickerFirstName {
            get {
                return ResourceManager.GetString("PatientPickerFirstName", resourceCulture);
            }
        }
        
        public static string PatientPickerDOBStatus {
            get {
                return ResourceManager.GetString("PatientPickerDOBStatus", resourceCulture);
            }
        }
        
        public static string PatientPickerStatus {
            get {
                return ResourceManager.GetString("PatientPickerStatus", resourceCulture);
            }
        }
        
        public static string PatientPicker {
            get {
                return ResourceManager.GetString("PatientPicker", resourceCulture);
            }
        }
        
        public static string ArSummaryReport {
            get {
                return ResourceManager.GetString("ArSummaryReport", resourceCulture);
            }
        }
        
        public static string ArSummaryDialogReport {
            get {
                return ResourceManager.GetString("ArSummaryDialogReport", resourceCulture);
            }
        }
        
        public static string ARSummaryAgingOpenBalance {
            get {
                return ResourceManager.GetString("ARSummaryAgingOpenBalance", resourceCulture);
            }
        }
        
        public static string ARSummaryAgingTransactions {
            get {
                return ResourceManager.GetString("ARSummaryAgingTransactions", resourceCulture);
            }
        }
        
        public static string NoOrderFoundText {
            get {
                return ResourceManager.GetString("NoOrderFoundText", resourceCulture);
            }
        }
        
        public static string AbandonScanText {
            get {
                return ResourceManager.GetString("AbandonScanText", resourceCulture);
            }
        }
        
        public static string ColumnCanOnlyBeButtonColumnOrHaveValueTranslator {
            get {
                return ResourceManager.GetString("ColumnCanOnlyBeButtonColumnOrHaveValueTranslator", resourceCulture);
            }
        }
        
        public static string FilteringIsNotAllowed {
            get {
                return ResourceManager.GetString("FilteringIsNotAllowed", resourceCulture);
            }
        }
        
        public static string Default_AddingDeactivatedItem_Text {
            get {
                return ResourceManager.GetString("Default_AddingDeactivatedItem_Text", resourceCulture);
            }
        }
        
        public static string ActiveState {
            get {
                return ResourceManager.GetString("ActiveState", resourceCulture);
            }
        }
        
        public static string DeactivateButtonText {
            get {
                return ResourceManager.GetString("DeactivateButtonText", resourceCulture);
            }
        }
        
        public static string ExistsRelationTestAndPriceRulesWithCpt {
            get {
                return ResourceManager.GetString("ExistsRelationTestAndPriceRulesWithCpt", resourceCulture);
            }
        }
        
        public static string X12EDIStartChars {
            get {
                return ResourceManager.GetString("X12EDIStartChars", resourceCulture);
            }
        }
        
        public static string X12EDISeparator {
            get {
                return ResourceManager.GetString("X12EDISeparator", resourceCulture);
            }
        }
        
        public static string X12EDIEndChars {
            get {
                return ResourceManager.GetString("X12EDIEndChars", resourceCulture);
            }
        }
        
        public static string X12EDIReleaseChars {
            get {
                return ResourceManager.GetString("X12EDIReleaseChars", resourceCulture);
            }
        }
        
        public static string BillingModifierAlreadyExistDetailUniqueViolation {
            get {
                return ResourceManager.GetString("BillingModifierAlreadyExistDetailUniqueViolation", resourceCulture);
            }
        }
        
        public static string BillingModifierAlreadyExist {
            get {
                return ResourceManager.GetString("BillingModifierAlreadyExist", resourceCulture);
            }
        }
        
        public static string ModifierRuleFeedback02 {
            get {
                return ResourceManager.GetString("ModifierRuleFeedback02", resourceCulture);
            }
        }
        
        public static string ModifierRuleFeedback03 {
            get {
                return ResourceManager.GetString("ModifierRuleFeedback03", resourceCulture);
            }
        }
    }
}
