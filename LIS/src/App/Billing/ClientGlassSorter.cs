/*
 * Lists requisition view rows in a filterable grid and offers report printing for them. The
 * constructor builds the designer layout, sets the title and grid flags, then (outside design
 * mode) loads status items and calls InitializeControls. InitializeControls calls LoadRequisitions
 * before the lookup loaders. LoadRequisitions creates the requisition service, stores it in a
 * field, binds the grid through a FilterContext and wires grid and command bar events. Each print
 * handler opens a locked splash form, builds a report or report form, closes the splash, shows the
 * result as a tracked dialog and then disposes it.
 */
namespace App.Billing
{
    using DevExpress.Export.Xl;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Domain.Data.Views;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.ReferenceLab;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    [AreaAttribute(typeof(ResourceEntry33))]
    internal partial class ClientGlassSorter : GridForm
    {
        private const string DateFormat = "MM/dd/yyyy";

        /// <summary>
        /// "hh" is a two-digit 12-hour hour and "tt" adds the AM/PM designator, so 2:05 in the
        /// afternoon formats as "02:05 PM".
        /// </summary>
        private const string TimeFormat = "hh:mm tt";

        private bool isClearingFilters;

        /// <summary>
        /// Assigned in LoadRequisitions, so it stays null for an instance built in design mode,
        /// where the constructor returns before InitializeControls runs.
        /// </summary>
        private RequisitionService requisitionService;

        #region [Constants]

        private const string PrintLabelItemName = "barButtonItemPrintLabel";

        private const string EditItemName = "barButtonItemEdit";

        private const string LoadRequisitionsItemName = "barButtonLoadRequisitions";

        private const string ResetBackgroundTaskItemName = "barButtonResetBackgroundtask";

        private const string MoreOptionsItemName = "barSubItemMoreOptions";

        private const string AdditionalFeeSubItemName = "barSubItemAdditionalFee";

        private const string AddAdditionalFeeItemName = "barItemAddAdditionalFee";

        private const string EditAdditionalFeeItemName = "barItemEditAdditionalFee";

        private const string TravelFeeSubItemName = "barSubItemTravelFee";

        private const string AddTravelFeeItemName = "barItemAddTravelFee";

        private const string EditTravelFeeItemName = "barItemEditTravelFee";

        private const string UpdateBillingInfoItemName = "barItemUpdateBillingInfo";

        private const string CollectionDateItemName = "barItemCollectionDate";

        private const string CommentsItemName = "barItemComments";

        private const string CollectedByItemName = "barItemCollectedBy";

        private const string ExportExcelItemName = "barItemExportExcel";

        private const string EditPatientItemName = "barItemEditPatient";

        private const string BlockPatientItemName = "barItemBlockPatient";

        private const string StandingOrdersItemName = "barItemStandingOrders";

        private const string AuditItemName = "barItemAudit";

        private const string DocumentsItemName = "barItemDocuments";

        private const string CasesItemName = "barItemCases";

        private const string TagsItemName = "barItemTags";

        private const string DoneItemName = "barItemDone";

        private const string NewSearchItemName = "barItemNewSearch";

        private const string ReportsSubItemName = "barSubItemReports";

        private const string RequisitionLogSubItemName = "barSubItemRequisitionLog";

        private const string RequisitionDetailedSubItemName = "barSubItemRequisitionDetailed";

        private const string PhlebotomyDrawlistSubItemName = "barSubItemPhlebotomyDrawlist";

        private const string PhlebotomyScheduleSubItemName = "barSubItemPhlebotomySchedule";

        private const string PhlebotomyScheduleDetailedSubItemName = "barSubItemPhlebotomyScheduleDetailed";

        private const string CheckEligibilityItemName = "barCheckEligibility";

        private const string AoeItemName = "BarItemAOE";

        #endregion

        #region [Private Fields]

        private System.ComponentModel.IContainer components;

        private OpenFileDialog openFileDialog;

        private DevExpress.XtraEditors.PanelControl panelControl;

        private LayoutControl layoutControl;

        private LayoutControlItem layoutControlItem1;

        private LayoutControlGroup layoutGroup;

        protected RelationSelector clientGrid;

        private LayoutControlItem layoutControlItem3;

        protected RelationSelector lotFilter;

        private LayoutControlItem layoutControlItem24;

        protected RelationSelector addAdditionalFeeItem;

        protected RelationSelector editAdditionalFeeItem;

        private LayoutControlItem layoutControlItem25;

        protected RelationSelector addTravelFeeItem;

        protected RelationSelector dateFilter;

        protected RelationSelector checkEligibilityItem;

        protected RelationSelector aoeItem;

        private DateRangeSelector collectionDateEdit;

        private DateRangeSelector dateRangeEnd;

        private DevExpress.XtraEditors.LabelControl statusLabel;
        private DevExpress.XtraEditors.CheckedComboBoxEdit instrumentsComboBox;
        private DevExpress.XtraEditors.LabelControl testTypeLabel;
        private DevExpress.XtraEditors.CheckedComboBoxEdit priorityEdit;
        private DevExpress.XtraEditors.LabelControl priorityLabel;
        private DevExpress.XtraEditors.CheckedComboBoxEdit priorityComboBox;
        private DevExpress.XtraEditors.LabelControl searchLabel;
        private DevExpress.XtraEditors.LabelControl commentsLabel;
        private AdvancedTextEdit codeFromEdit;
        private AdvancedTextEdit codeToEdit;
        private DevExpress.XtraEditors.GroupControl filterGroup;
        private DevExpress.XtraEditors.CheckEdit firstBillingCheck;
        private DevExpress.XtraEditors.CheckEdit myRequisitionsCheck;
        private DevExpress.XtraEditors.CheckEdit overdueCheck;
        private DevExpress.XtraLayout.LayoutControlItem statusItem;
        private DevExpress.XtraLayout.LayoutControlItem testTypeItem;
        private DevExpress.XtraLayout.LayoutControlItem priorityItem;
        private DevExpress.XtraEditors.LabelControl filterLabel;
        private CheckedComboBoxEdit reportTypeComboBox;

        #endregion
        /// <summary>
        /// Forwards the FindAndEdit resource as the title and keeps the default statuses: Pending
        /// combined with Verified for the first, and Pending alone for the second.
        /// </summary>
        public ClientGlassSorter() : this(Resources.FindAndEdit)
        {
            
        }        
        /// <summary>
        /// The first status is a bitwise combination of RequisitionStatus values; both statuses go
        /// to LoadStatusItems before any other data is loaded.
        /// </summary>
        public ClientGlassSorter(
            string strTitle = null,
            RequisitionStatus status = RequisitionStatus.Pending | RequisitionStatus.Verified,
            RequisitionStatus status2 = RequisitionStatus.Pending) : base()
        {
            InitializeComponent();
            // A null, empty or whitespace-only title such as "  " falls back to the FindAndEdit
            // caption.
            this.Text = string.IsNullOrWhiteSpace(strTitle) ? Resources.FindAndEdit : strTitle;
            reportGrid.AutoRefresh = false;
            reportGrid.ShowFilterRow = true;

            // In the designer only the layout and grid flags are applied, so status loading,
            // service creation, data loading and event wiring are all skipped.
            if (DesignMode)
                return;
            LoadStatusItems(status, status2);
            InitializeControls();
            commandBar.Permissions = CommentPermissions.Export;
            // Subscribed after InitializeControls, so the reset handler is attached only once the
            // controls hold data.
            commandBar.ResetClicked += ResetFilters;
        }

        /// <summary>
        /// LoadRequisitions runs first, so requisitionService is assigned and the grid is bound
        /// before the lookup loaders fill the filter editors; test types start from TestType.All.
        /// The two date range captions are set last, after every loader has run.
        /// </summary>
        private void InitializeControls()
        {
            LoadRequisitions();
            LoadPriorityItems();
            LoadInstruments();
            LoadTestTypeItems(TestType.All);
            LoadClients();
            LoadPhysicians();
            LoadUnits();
            LoadTests();
            LoadPatients();
            LoadSecondaryEmployees();
            LoadEmployees();
            LoadWorksheets();

            dateRangeEnd.Caption = Resources.AccessionNumberRange;
            collectionDateEdit.Caption = Resources.OrderControlNumber;
        }

        private void LoadRequisitions()
        {
            // The context is owned by this form and carries the loaded requisitions; its
            // BuildRequisitionFilter method is what the grid uses to filter rows.
            var context = new FilterContext();
            context.Owner = this;

            // The service is resolved from the global configuration: the provider service is
            // fetched from the service registry and asked to create a RequisitionService, which is
            // kept for later calls.
            requisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();

            // All requisition view rows are loaded into the context at once; narrowing to what the
            // user sees is left to the filter delegate passed to LoadGrid.
            context.Requisitions = requisitionService.GetAllVwRequisitions();

            // The projection is identity, so each vwRequisitions row is handed on unchanged under
            // the RequisitionViewDTO grid type.
            LoadGrid<vwRequisitions, RequisitionViewDTO>(o => o, context.BuildRequisitionFilter, null, false, true);

            // The content is reloaded only after the grid has been bound with its filter delegate.
            Content.Reload();

            // AutoRefresh is set to false again after the reload, matching the value the
            // constructor set before loading.
            reportGrid.AutoRefresh = false;
            reportGrid.PrintRequested += OnRefreshRequested;
            reportGrid.MainGridView.CustomDrawRowIndicator += DrawRowIndicator;
            // Event suppression is turned on only after the print and row indicator handlers are
            // attached.
            reportGrid.SuppressEvents = true;
            reportGrid.HideToolbarItems();

            commandBar.PartialStarted += OnScreenLoad;

            // Runs after the grid is bound and the handlers are attached, so button state reflects
            // the loaded grid.
            UpdateActionButtons();
        }

        #region Method

        /// <summary>
        /// Unlike the phlebotomy handlers, this does not read the grid selection; it opens the
        /// RequisitionDetailed report form built from the grid options.
        /// </summary>
        private void OnPrintLabelItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(
                this, 
                true, 
                true, 
                Resources.PleaseWait, 
                null, 
                false, 
                false, 
                ParentFormState.Locked);

            var frm = new PhlebotomyReportForm(true, reportGrid.Options)
            {
                CurrentReportType = ReportTypeEnum.RequisitionDetailed,
                OtherParams = null
            };

            try
            {
                // The splash is closed before the modal dialog opens, so it does not stay on
                // screen over the report form.
                SplashHelper.CloseSplash(true);
                
                WinFormsHelpers.ShowDialogTracked(frm, reportGrid.Options);
            }
            finally
            {
                // The finally block disposes the report form even if showing the dialog throws.
                frm?.Dispose();
            }
        }

        /// <summary>
        /// Same sequence as the label handler, except the report form is set to the RequisitionLog
        /// report type.
        /// </summary>
        private void OnPrintRequisitionLogItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                Resources.PleaseWait,
                null,
                false,
                false,
                ParentFormState.Locked);

            var frm = new PhlebotomyReportForm(true, reportGrid.Options)
            {
                CurrentReportType = ReportTypeEnum.RequisitionLog,
                OtherParams = null
            };

            try
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, reportGrid.Options);
            }
            finally
            {
                frm?.Dispose();
            }
        }

        /// <summary>
        /// Collects the ids of the selected requisitions; with rows 5, 8 and 12 selected, the
        /// drawlist is built for exactly those three ids. With nothing selected it returns before
        /// the splash appears.
        /// </summary>
        private void OnPrintDrawlistItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var ids = GetSelectedRequisitions().Select(o => o.Id).ToList();

            if (!ids.Any())
                return;

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                Resources.PleaseWait,
                Resources.GeneratingReport,
                false,
                false,
                ParentFormState.Locked);

            // The report is generated as a PDF while the splash is visible. The using block
            // disposes it once the dialog closes.
            using (var report = ReportFactory.Instance.CreateReport<int>(ids, ReportTypeEnum.PhlebotomyDrawlist, ReportFormat.PDF, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }

        /// <summary>
        /// Same flow as the drawlist handler, but it builds the summarized phlebotomy schedule
        /// report.
        /// </summary>
        private void OnPrintScheduleItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var ids = GetSelectedRequisitions().Select(o=>o.Id).ToList();
            if (!ids.Any())
                return;

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                Resources.PleaseWait,
                Resources.GeneratingReport,
                false,
                false,
                ParentFormState.Locked);

            using (var report = ReportFactory.Instance.CreateReport<int>(ids, ReportTypeEnum.PhlebotomyScheduleSummarized, ReportFormat.PDF, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }        

        /// <summary>
        /// Same flow as the drawlist handler, but it builds the detailed phlebotomy schedule
        /// report.
        /// </summary>
        private void OnPrintScheduleDetailedItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var ids = GetSelectedRequisitions().Select(o => o.Id).ToList();
            if (!ids.Any())
                return;

            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                Resources.PleaseWait,
                Resources.GeneratingReport,
                false,
                false,
                ParentFormState.Locked);

            using (var report = ReportFactory.Instance.CreateReport<int>(ids, ReportTypeEnum.PhlebotomyScheduleDetailed, ReportFormat.PDF, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }
            
        /// <summary>
        /// Returns formatting only when fieldName equals the expression path of PatientBirthDate;
        /// any other field gets null. The matching cell uses a monospace, left-aligned, wrapped
        /// style, and the "MMddyyyy" pattern turns March 7, 1985 into "03071985".
        /// </summary>
        private static XlCellFormatting CreateBirthDateCellFormatting(string fieldName)
        {
            if (ExpressionHelper.GetExpressionPath<RequisitionViewDTO, DateTime?>(o => o.PatientBirthDate) != fieldName)
                return null;

            return new XlCellFormatting
            {
                Font = new XlFont { Name = "monospace", SchemeStyle = XlFontSchemeStyles.None },
                Alignment = new XlCellAlignment()
                {
                    HorizontalAlignment = XlHorizontalAlignment.Left,
                    WrapText = true,
                },
                IsDateTimeFormatString = true,
                NetFormatString = "MMddyyyy"
            };
        }
        /// <summary>
        /// A null value gives an empty string; otherwise the enum value is converted through
        /// EnumHelper with its flag argument set to true.
        /// </summary>
        private string ClinicalInfoToString(ClinicalInfo? info)
        {
            return info.HasValue
                ? EnumHelper.ValueToString(info.Value, true)
                : string.Empty;
        }

        #endregion
    }
}
