namespace App.Billing {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalizedStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal LocalizedStrings() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceStrings.GetString2(70779), typeof(LocalizedStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string AvailabilityButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(70850), resourceCulture);
            }
        }
        internal static string BusinessHoursButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(70887), resourceCulture);
            }
        }
        internal static string CallRulesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(70926), resourceCulture);
            }
        }
        internal static string CancellationRulesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(70957), resourceCulture);
            }
        }
        internal static string CheckreportRuleOrderFinalStatus {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71004), resourceCulture);
            }
        }
        internal static string CheckReportRulePendingTest {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71067), resourceCulture);
            }
        }
        internal static string ClientBusinnesHoursButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71120), resourceCulture);
            }
        }
        internal static string ClientCallRulesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71171), resourceCulture);
            }
        }
        internal static string ClientCommonlyTestsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71214), resourceCulture);
            }
        }
        internal static string ClientContactsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71265), resourceCulture);
            }
        }
        internal static string ClientDestinations {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71306), resourceCulture);
            }
        }
        internal static string ClientEpidemiologyButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71343), resourceCulture);
            }
        }
        internal static string ClientLabDaysButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71392), resourceCulture);
            }
        }
        internal static string ClientPhysiciansButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71431), resourceCulture);
            }
        }
        internal static string ClientReportRuleButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71476), resourceCulture);
            }
        }
        internal static string ClientSalesmanButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71521), resourceCulture);
            }
        }
        internal static string ClientUnitsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71562), resourceCulture);
            }
        }
        internal static string CollectionLetterDaysFilter {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71597), resourceCulture);
            }
        }
        internal static string CommentsControlCommentButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71650), resourceCulture);
            }
        }
        internal static string CommentsControlPopOutButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71707), resourceCulture);
            }
        }
        internal static string CommentsControlTextBox {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71762), resourceCulture);
            }
        }
        internal static string DefineAlphaResultsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71807), resourceCulture);
            }
        }
        internal static string DefineBillingInfoButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71856), resourceCulture);
            }
        }
        internal static string DefineClinicalRangesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71903), resourceCulture);
            }
        }
        internal static string DefineDeltaChecksbutton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(71956), resourceCulture);
            }
        }
        internal static string DefineLabelTestGroupsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72003), resourceCulture);
            }
        }
        internal static string DefinePanelBillingRulesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72058), resourceCulture);
            }
        }
        internal static string DefinePermittedDiagnosesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72117), resourceCulture);
            }
        }
        internal static string DefineRoomsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72178), resourceCulture);
            }
        }
        internal static string DefineTabOrderbutton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72213), resourceCulture);
            }
        }
        internal static string DefineTestGroupsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72254), resourceCulture);
            }
        }
        internal static string DefineUnitsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72299), resourceCulture);
            }
        }
        internal static string DefineUnreportableResultsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72334), resourceCulture);
            }
        }
        internal static string DestinationsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72397), resourceCulture);
            }
        }
        internal static string EpidemiologyReportButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72434), resourceCulture);
            }
        }
        internal static string GridEntitiesCurrentPageTextBox {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72483), resourceCulture);
            }
        }
        internal static string GridEntitiesFirstPageButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72544), resourceCulture);
            }
        }
        internal static string GridEntitiesLastPageButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72599), resourceCulture);
            }
        }
        internal static string GridEntitiesNextPageButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72652), resourceCulture);
            }
        }
        internal static string GridEntitiesPageSizeCombo {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72705), resourceCulture);
            }
        }
        internal static string GridEntitiesPreviousPageButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72756), resourceCulture);
            }
        }
        internal static string GridEntitiesPrintButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72817), resourceCulture);
            }
        }
        internal static string GridEntitiesPrintDefaultReport {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72864), resourceCulture);
            }
        }
        internal static string GridEntitiesRefreshButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72925), resourceCulture);
            }
        }
        internal static string GridEntitiesResetOrderButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(72976), resourceCulture);
            }
        }
        internal static string GridEntitiesShowActivesRadioButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73033), resourceCulture);
            }
        }
        internal static string GridEntitiesShowAllRadioButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73102), resourceCulture);
            }
        }
        internal static string GridEntitiesShowInactivesRadioButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73163), resourceCulture);
            }
        }
        internal static string GridEntitiesSortButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73236), resourceCulture);
            }
        }
        internal static string InterfaceCorrectedResult {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73281), resourceCulture);
            }
        }
        internal static string InterfaceCriticalResult {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73330), resourceCulture);
            }
        }
        internal static string InterfaceDeltaCheck {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73377), resourceCulture);
            }
        }
        internal static string InterfaceReRunResult {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73416), resourceCulture);
            }
        }
        internal static string InterfaceUnreportableResult {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73457), resourceCulture);
            }
        }
        internal static string InvoicesMustContainPreviousPRAmount {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73512), resourceCulture);
            }
        }
        internal static string LisToolTipTitle {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73583), resourceCulture);
            }
        }
        internal static string MasterFilesCallRulesCallHours {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73614), resourceCulture);
            }
        }
        internal static string MasterFilesCallRulesContactDown {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73673), resourceCulture);
            }
        }
        internal static string MasterFilesCallRulesContactInfo {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73736), resourceCulture);
            }
        }
        internal static string MasterFilesCallRulesContactUp {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73799), resourceCulture);
            }
        }
        internal static string MasterFilesCallRulesPhysician {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73858), resourceCulture);
            }
        }
        internal static string MasterFilesCallRulesResultExpressionValue {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(73917), resourceCulture);
            }
        }
        internal static string MasterFilesCallRulesResultFlag {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74000), resourceCulture);
            }
        }
        internal static string MasterFilesCancellationRulesCancellationReasons {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74061), resourceCulture);
            }
        }
        internal static string MasterFilesCancellationRulesOrderComments {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74156), resourceCulture);
            }
        }
        internal static string MasterFilesCancellationRulesPhysician {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74239), resourceCulture);
            }
        }
        internal static string MasterFilesCancellationRulesRequisitionComments {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74314), resourceCulture);
            }
        }
        internal static string MasterFilesCancellationRulesRescheduleTimes {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74409), resourceCulture);
            }
        }
        internal static string MasterFilesClientsBillToOtherClient {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74496), resourceCulture);
            }
        }
        internal static string MasterFilesClientsEmrInterface {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74567), resourceCulture);
            }
        }
        internal static string MasterFilesClientsInvoiceComments {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74628), resourceCulture);
            }
        }
        internal static string MasterFilesClientsNumberOfBeds {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74695), resourceCulture);
            }
        }
        internal static string MasterFilesClientsOrderEntryAlert {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74756), resourceCulture);
            }
        }
        internal static string MasterFilesClientsPerDiemRate {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74823), resourceCulture);
            }
        }
        internal static string MasterFilesClientsPhysician {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74882), resourceCulture);
            }
        }
        internal static string MasterFilesClientsRating {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74937), resourceCulture);
            }
        }
        internal static string MasterFilesClientsRequirePhlebotomyService {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(74986), resourceCulture);
            }
        }
        internal static string MasterFilesClientsRequisitionComments {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75071), resourceCulture);
            }
        }
        internal static string MasterFilesClientsSplitBillingTests {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75146), resourceCulture);
            }
        }
        internal static string MasterFilesClientsWebAccess {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75217), resourceCulture);
            }
        }
        internal static string MasterFilesContactsAssociateTo {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75272), resourceCulture);
            }
        }
        internal static string MasterFilesPatientBillingInformation {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75333), resourceCulture);
            }
        }
        internal static string MasterFilesPatientDiagnoses {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75406), resourceCulture);
            }
        }
        internal static string MasterFilesPatientFillWithClientAddress {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75461), resourceCulture);
            }
        }
        internal static string MasterFilesPatientPhysiciansFilterByClient {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75540), resourceCulture);
            }
        }
        internal static string MasterFilesPatientTabOrder {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75625), resourceCulture);
            }
        }
        internal static string MasterFilesPatientUpdatePatientInfosButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75678), resourceCulture);
            }
        }
        internal static string MasterFilesPatientUseActualInfo {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75763), resourceCulture);
            }
        }
        internal static string MasterFilesPickUpDaysLockBoxLocation {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75826), resourceCulture);
            }
        }
        internal static string MasterFilesPickUpDaysScheduleButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75899), resourceCulture);
            }
        }
        internal static string MasterFilesReportRulesDestination {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(75970), resourceCulture);
            }
        }
        internal static string MasterFilesReportRulesDestinationUnit {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76037), resourceCulture);
            }
        }
        internal static string MasterFilesReportRulesUnit {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76112), resourceCulture);
            }
        }
        internal static string MasterFilesRoomAddRange {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76165), resourceCulture);
            }
        }
        internal static string MasterFilesRoomFromTo {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76212), resourceCulture);
            }
        }
        internal static string MasterFilesRoomName {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76255), resourceCulture);
            }
        }
        internal static string MasterFilesRoomPrefix {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76294), resourceCulture);
            }
        }
        internal static string MasterFilesTestsAlternateNames {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76337), resourceCulture);
            }
        }
        internal static string MasterFilesTestsAssociatedTestsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76398), resourceCulture);
            }
        }
        internal static string MasterFilesTestsClinicalRangesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76473), resourceCulture);
            }
        }
        internal static string MasterFilesTestsCptCodes {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76546), resourceCulture);
            }
        }
        internal static string MasterFilesTestsDepartment {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76595), resourceCulture);
            }
        }
        internal static string MasterFilesTestsDiagnosesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76648), resourceCulture);
            }
        }
        internal static string MasterFilesTestsLocation {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76711), resourceCulture);
            }
        }
        internal static string MasterFilesTestsLoincCode {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76760), resourceCulture);
            }
        }
        internal static string MasterFilesTestsMethodology {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76811), resourceCulture);
            }
        }
        internal static string MasterFilesTestsPanelBillingRulesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76866), resourceCulture);
            }
        }
        internal static string MasterFilesTestsRatioFormula {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(76945), resourceCulture);
            }
        }
        internal static string MasterFilesTestsReferenceLab {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77002), resourceCulture);
            }
        }
        internal static string MasterFilesTestsReflexiveOrdersButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77059), resourceCulture);
            }
        }
        internal static string MasterFilesTestsResultMask {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77134), resourceCulture);
            }
        }
        internal static string MasterFilesTestsResultType {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77187), resourceCulture);
            }
        }
        internal static string MasterFilesTestsRoutineTime {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77240), resourceCulture);
            }
        }
        internal static string MasterFilesTestsScheduleButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77295), resourceCulture);
            }
        }
        internal static string MasterFilesTestsSpecimenRequirements {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77356), resourceCulture);
            }
        }
        internal static string MasterFilesTestsStatTime {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77429), resourceCulture);
            }
        }
        internal static string MasterFilesTestsTestType {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77478), resourceCulture);
            }
        }
        internal static string MasterFilesTestsWorksheet {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77527), resourceCulture);
            }
        }
        internal static string MasterFilesUnitNumberingType {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77578), resourceCulture);
            }
        }
        internal static string NonbillableCheckBox {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77635), resourceCulture);
            }
        }
        internal static string OperationControlAdd {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77674), resourceCulture);
            }
        }
        internal static string OperationControlCancelAll {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77713), resourceCulture);
            }
        }
        internal static string OrderHeaderControlRating {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77764), resourceCulture);
            }
        }
        internal static string OrderRequisitionOrderTimeTestNotification {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77813), resourceCulture);
            }
        }
        internal static string OrderStatusControlCancel {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77896), resourceCulture);
            }
        }
        internal static string OrderStatusControlCharge {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77945), resourceCulture);
            }
        }
        internal static string OrderStatusControlNoCharge {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(77994), resourceCulture);
            }
        }
        internal static string OrderStatusControlRestore {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78047), resourceCulture);
            }
        }
        internal static string PatientPickerClear {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78098), resourceCulture);
            }
        }
        internal static string PatientPickerClearPhisician {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78135), resourceCulture);
            }
        }
        internal static string PatientPickerSelect {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78190), resourceCulture);
            }
        }
        internal static string PatientPickerSelectedPatient {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78229), resourceCulture);
            }
        }
        internal static string PatientPickerSelectedPhysician {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78286), resourceCulture);
            }
        }
        internal static string PatientPickerSelectPhysician {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78347), resourceCulture);
            }
        }
        internal static string PhysicianClientsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78404), resourceCulture);
            }
        }
        internal static string PhysicianContactsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78449), resourceCulture);
            }
        }
        internal static string PickupDaysButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78496), resourceCulture);
            }
        }
        internal static string ReportRulesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78529), resourceCulture);
            }
        }
        internal static string RequiredInfoButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78564), resourceCulture);
            }
        }
        internal static string ResultEntryCancelButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78601), resourceCulture);
            }
        }
        internal static string ResultEntryEditSelectedOrderButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78648), resourceCulture);
            }
        }
        internal static string ResultEntryFilterByPendingResultCheckBox {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78717), resourceCulture);
            }
        }
        internal static string ResultEntryFilterByWorksheetCheckBox {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78798), resourceCulture);
            }
        }
        internal static string ResultEntryHistoryButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78871), resourceCulture);
            }
        }
        internal static string ResultEntryMassiveUpdateButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78920), resourceCulture);
            }
        }
        internal static string ResultEntryRemoveOrdersButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(78981), resourceCulture);
            }
        }
        internal static string ResultEntrySaveResultsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79040), resourceCulture);
            }
        }
        internal static string ResultEntrySearchButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79097), resourceCulture);
            }
        }
        internal static string ResultEntrySelectAllButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79144), resourceCulture);
            }
        }
        internal static string ResultEntrySelectAllResultsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79197), resourceCulture);
            }
        }
        internal static string ResultEntryUnselectAllButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79264), resourceCulture);
            }
        }
        internal static string ResultEntryUnselectAllResultsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79321), resourceCulture);
            }
        }
        internal static string ResultWorkSheetsSearchButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79392), resourceCulture);
            }
        }
        internal static string ReviewAndReleaseEditSelectedResultButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79449), resourceCulture);
            }
        }
        internal static string ReviewAndReleaseReleaseAllButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79530), resourceCulture);
            }
        }
        internal static string ReviewAndReleaseReleaseSelectedButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79595), resourceCulture);
            }
        }
        internal static string ReviewAndReleaseReleaseTestButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79670), resourceCulture);
            }
        }
        internal static string ReviewAndReleaseReviwedButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79737), resourceCulture);
            }
        }
        internal static string ReviewAndReleaseSearchButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79796), resourceCulture);
            }
        }
        internal static string ScheduleButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79853), resourceCulture);
            }
        }
        internal static string SearchButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(69298), resourceCulture);
            }
        }
        internal static string SelectAntibioticsGroupButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79882), resourceCulture);
            }
        }
        internal static string SelectClientsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79939), resourceCulture);
            }
        }
        internal static string SelectContactsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(79978), resourceCulture);
            }
        }
        internal static string SelectCultureQuantityButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80019), resourceCulture);
            }
        }
        internal static string SelectDepartmentsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80074), resourceCulture);
            }
        }
        internal static string SelectDiagnosesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80121), resourceCulture);
            }
        }
        internal static string SelectEmployeesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80164), resourceCulture);
            }
        }
        internal static string SelectEmployerButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80207), resourceCulture);
            }
        }
        internal static string SelectFindingsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80248), resourceCulture);
            }
        }
        internal static string SelectGridLeftButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80289), resourceCulture);
            }
        }
        internal static string SelectInstrumentsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80330), resourceCulture);
            }
        }
        internal static string SelectIntegrationButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80377), resourceCulture);
            }
        }
        internal static string SelectOrganismGroupButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80424), resourceCulture);
            }
        }
        internal static string SelectPathologistButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80475), resourceCulture);
            }
        }
        internal static string SelectPayersButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80522), resourceCulture);
            }
        }
        internal static string SelectPermittedDiagnosesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80559), resourceCulture);
            }
        }
        internal static string SelectPhysiciansButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80620), resourceCulture);
            }
        }
        internal static string SelectProceduresButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80665), resourceCulture);
            }
        }
        internal static string SelectSalesManButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80710), resourceCulture);
            }
        }
        internal static string SelectSourcesButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80751), resourceCulture);
            }
        }
        internal static string SelectTestButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80790), resourceCulture);
            }
        }
        internal static string SelectUnitsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80823), resourceCulture);
            }
        }
        internal static string SelectWorksheetsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80858), resourceCulture);
            }
        }
        internal static string SetCredentialsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80903), resourceCulture);
            }
        }
        internal static string SetPermissionsButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80944), resourceCulture);
            }
        }
        internal static string SettingBillingDelinquentClient {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(80985), resourceCulture);
            }
        }
        internal static string SettingBillingDelinquentPatient {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(81046), resourceCulture);
            }
        }
        internal static string SettingChatAgentScriptURL {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(81109), resourceCulture);
            }
        }
        internal static string SettingHubURlLocal {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(81160), resourceCulture);
            }
        }
        internal static string SettingHubURlRemote {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(81197), resourceCulture);
            }
        }
        internal static string TaskScheduleButton {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(81236), resourceCulture);
            }
        }
        internal static string TestPickerControlBlankRequisition {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(81273), resourceCulture);
            }
        }
        internal static string TestPickerControlTestCount {
            get {
                return ResourceManager.GetString(ResourceStrings.GetString2(81340), resourceCulture);
            }
        }
    }
}
