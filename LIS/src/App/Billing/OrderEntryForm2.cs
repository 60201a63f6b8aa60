/*
 * Builds an order search form on a grid, with filters for status, billing, tests, people, dates
 * and more. The constructor caps and stores the incoming order IDs and display flags, then sets
 * the filter controls from its arguments. It then binds the grid to the order service's order view
 * through InitializeOrderGrid, and only after that fills the selectors in InitializeControls. The
 * grid's filters come from a FilterState built on that service query, and grid and command bar
 * events are routed to the form's handlers. LoadOrdersAsync is a static helper that creates the
 * form from an order status, a billing status and optional search text.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Forms.Orders;
using LIS.Express.Controls.AdvancedTextEdit;
using OrderStatusArgs = LIS.Express.Forms.Orders.OrderStatusArgs;


namespace App.Billing
{
    [Area(typeof(ResourceEntry46))]
    internal partial class OrderEntryForm2 : GridForm
    {
        /// <summary>
        /// Two-digit month and day, four-digit year, then a 12-hour hour and minute with an AM/PM
        /// designator. DateFormat and TimeFormat below are its date part and its time part.
        /// </summary>
        private const string DateTimeFormat = "MM/dd/yyyy hh:mm tt";

        private const string DateFormat = "MM/dd/yyyy";

        private const string TimeFormat = "hh:mm tt";

        /// <summary>
        /// Upper bound on how many caller-supplied order IDs are kept. The constructor applies it
        /// with Take, so a list of 2500 IDs is cut to its first 2000.
        /// </summary>
        private const int MaxSearchResults = 2000;

        #region === Variable(s) ===

        private bool isInitialized;

        private OrderService orderService;

        private IList<int> orderIds;

        /// <summary>
        /// Readonly, so it can only be set in the constructor. It defaults to FullAccess when the
        /// caller passes nothing.
        /// </summary>
        private readonly PermissionFlags2 displayFlags;

        private OrderSearchFilter searchFilter;

        /// <summary>
        /// A new list holding at most MaxSearchResults IDs, taken in the caller's order. It stays
        /// null when no ID list is passed, so code reading it must allow for null.
        /// </summary>
        private List<int> selectedOrderIds;

        #endregion === End Variable(s) ===

        #region === Menu Item ===

        /// <summary>
        /// Item names are kept as constants so each reference to a given bar item uses the same
        /// string. A mistyped value here would not be caught by the compiler.
        /// </summary>
        private const string TagsItemName = "barItemTags";
        private const string EditItemName = "barButtonItemEdit";
        private const string ResetBackgroundTaskItemName = "barButtonResetBackgroundtask";
        private const string ForceResetItemName = "barButtonForceReset";
        private const string MoreOptionsSubItemName = "barSubItemMoreOptions";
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
        private const string DocumentsItemName = "barItemDocuments";
        private const string CasesItemName = "barItemCases";
        private const string AuditsItemName = "barItemAudits";
        private const string DoneItemName = "barItemDone";
        private const string NewSearchItemName = "barItemNewSearch";
        private const string TransactionsItemName = "barItemTransactions";
        private const string CreateInvoiceItemName = "barItemCreateInvoice";
        private const string ClientAccountItemName = "barItemClientAccount";
        private const string PatientAccountItemName = "barItemPatientAccount";
        private const string ChargeItemName = "barItemCharge";
        private const string NoChargeItemName = "barItemNocharge";
        private const string CancelNoChargeItemName = "barItemCancelNocharge";
        private const string ExportResultToHl7ItemName = "barItemExportResultToHL7";
        private const string ExportToInstrumentItemName = "barItemExportToInstrument";
        private const string ExportToDftp03ItemName = "barItemExportToDFTP03HL7";
        private const string ReExportToDftp03ItemName = "barItemReExportToDFTP03HL7";
        private const string ResultEntrySubItemName = "barSubItemResultEntry";
        private const string ReviewAndReleaseSubItemName = "barSubItemReviewAndRelease";
        private const string ReferenceLabSubItemName = "barSubItemReferenceLab";
        private const string StandardReviewAndReleaseItemName = "barItemStandardReviewAndRelease";
        private const string AlphaReviewAndReleaseItemName = "barItemAlphaReviewAndRelease";
        private const string PathologyReviewAndReleaseItemName = "barItemPathologyResultReviewAndRelease";
        private const string MicrobiologyReviewAndReleaseItemName = "barItemMicrobiologyReviewAndRelease";
        private const string ToxicologyReviewAndReleaseItemName = "barItemToxicologyReviewAndRelease";
        private const string StandardResultItemName = "barItemStandardResult";
        private const string MicrobiologyResultItemName = "barItemMicrobiologyResult";
        private const string AlphaResultItemName = "barItemAlphaResult";
        private const string ToxicologyResultItemName = "barItemToxicologyResult";
        private const string PathologyResultItemName = "barItemPathologyResultResult";
        private const string ResultInquiryItemName = "barItemResultInquiry";
        private const string SendToPracticeItemName = "barItemSendToPracticeFunction";
        private const string SendToIxtevoItemName = "barItemSendToIxtevo";
        private const string PrintLabelItemName = "barButtonItemPrintLabel";
        private const string ReferenceLabOrderItemName = "barItemReferenceLabOrder";
        private const string ReferenceLabResultItemName = "BarItemReferenceLabResult";
        private const string SpecimenStorageItemName = "BarItemSpecimenStorage";
        private const string CheckEligibilityItemName = "barCheckEligibility";
        private const string AoeItemName = "BarItemAOE";

        #endregion === End Menu Item ===

        #region === Controls ===

        private System.ComponentModel.IContainer components;
        private OpenFileDialog openFileDialog;
        private PanelControl panelControl;
        private LayoutControl layoutControl;
        private LayoutControlItem mainLayoutItem;
        private LayoutControlGroup mainLayoutGroup;
        protected RelationSelector ClientGrid;
        private LayoutControlItem clientLayoutItem;
        protected RelationSelector UnitGrid;
        private LayoutControlItem unitLayoutItem;
        protected RelationSelector PhysicianGrid;
        protected RelationSelector WorksheetGrid;
        private LayoutControlItem worksheetLayoutItem;
        protected RelationSelector SecondaryEmployeeGrid;
        protected RelationSelector TestGrid;
        protected RelationSelector PatientGrid;
        protected RelationSelector EmployeeGrid;
        private DateRangeSelector dateRangeFilter;
        private DateRangeSelector collectionDateControl;
        private DateRangeSelector dueDateRange;
        private LabelControl GenderLabel;
        private CheckedComboBoxEdit instrumentComboBox;
        private LabelControl SeparatorLabel;
        private CheckedComboBoxEdit customerCombo;
        private LabelControl PhoneLabel;
        private CheckedComboBoxEdit carrierCombo;
        private LabelControl AgeLabel;
        private LabelControl BirthDateLabel;
        private AdvancedTextEdit codeFromBox;
        private AdvancedTextEdit codeToBox;
        private GroupControl statusGroup;
        private CheckEdit billingNoneCheck;
        private CheckEdit billingPrepaidCheck;
        private CheckEdit billingCreditCheck;
        private LayoutControlItem statusGroupLayoutItem;
        private LayoutControlItem billingGroupLayoutItem;
        private LayoutControlItem codeRangeLayoutItem;
        private LabelControl MobileLabel;
        private CheckedComboBoxEdit channelCombo;
        private GroupControl billingGroup;
        private CheckEdit flagCheckOne;
        private CheckEdit flagCheckTwo;
        private LabelControl FirstCaption;
        private CheckedComboBoxEdit orderFlagComboBox;
        private LabelControl AddressLabel;
        private CheckedComboBoxEdit billingStatusEdit;
        private CheckEdit flagCheckThree;

        #endregion === End Controls ===

        /// <summary>
        /// A field initializer, so these three resource strings are loaded before the constructor
        /// body runs. They are looked up by numeric resource ID.
        /// </summary>
        private readonly List<string> StatusLabels = new List<string>()
        {
            ResourceStrings.GetString2(167854),
            ResourceStrings.GetString2(167865),
            ResourceStrings.GetString2(167878)
        };

        #region === Constructor ===

        /// <summary>
        /// Every filter argument is optional. With only orderStatus given, the form uses all
        /// billing statuses, all billing types, all test types, the OrderIds search filter and full
        /// access.
        /// </summary>
        public OrderEntryForm2(OrderStatusArgs orderStatus
            , BillingStatus billingStatus = BillingStatus.All
            , BillingType billingType = BillingType.All
            , TestType testTypeToCheck = TestType.All
            , OrderSearchFilter orderSearchFilter = OrderSearchFilter.OrderIds
            , bool enableRtLabel = false, DateTimeArgs dateTimeArgs = null, string searchText = null, string[] columnFieldList = null
            , PermissionFlags2 displayFlags = PermissionFlags2.FullAccess, IReadOnlyCollection<int> orderIDList = null
        )
        {
            InitializeComponent();
            this.searchFilter = orderSearchFilter;
            // Take(MaxSearchResults).ToList() copies into a new list. Later changes to the
            // caller's collection therefore do not reach this field.
            this.selectedOrderIds = orderIDList != null ? orderIDList.Take(MaxSearchResults).ToList() : null;
            this.displayFlags = displayFlags;
            // Turned off before any filter is set up below. It is set off again after the grid is
            // loaded.
            reportGrid.AutoRefresh = false;
            reportGrid.ShowFilterRow = true;
            // At design time the constructor stops here. No filter loading, service creation or
            // grid binding happens in the designer.
            if (DesignMode)
                return;

            // The filter controls are set from the arguments before the grid is bound and before
            // the selectors are filled.
            SetBillingChecks(billingType);
            LoadOrderStatusItems(orderStatus);
            LoadTestTypeItems(testTypeToCheck);
            LoadBillingStatusItems(billingStatus);
            PopulateTagItems();
            SetTagsValue(columnFieldList);
            ApplyDateConfigurations(dateTimeArgs);

            // orderService is assigned inside this call, so it is null until InitializeOrderGrid
            // has run. Keep this call ahead of anything that uses the service.
            InitializeOrderGrid();
            InitializeControls();

            // Command bar settings come last, once the grid and the controls exist.
            commandBar.Permissions = CommentPermissions.Export;
            commandBar.ResetClicked += OnResetClick;
        }

        public static async Task<OrderEntryForm2> LoadOrdersAsync(
            OrderStatus orderStatus = OrderStatus.All,
            BillingStatus billingStatus = BillingStatus.All, string searchText = null
        )
        {
            // processStatus is built and then never used, so any effect of this line comes only
            // from the OrderStatusArgs constructor itself.
            OrderStatusArgs processStatus = new OrderStatusArgs(orderStatus);
            // Only searchText is passed by name. Every other argument takes the constructor's
            // default, including full access and no preselected order IDs.
            OrderEntryForm2 ordersFrm = new OrderEntryForm2(orderStatus, billingStatus, searchText: searchText);
            return ordersFrm;
        }
        #endregion === End Constructor ===

        #region === Method(s) ===

        // Fills the filter selectors and starts the background work
        private void InitializeControls()
        {
            // The ten loaders run in this fixed sequence, one after another, on the calling
            // thread.
            LoadOrderPriorityItems();
            LoadInstruments();
            LoadClients();
            LoadPhysicians();
            LoadUnits();
            LoadTests();
            LoadPatients();
            LoadSecondaryEmployees();
            LoadEmployees();
            LoadWorksheets();
        }

        // Binds the order grid and hooks its events
        private void InitializeOrderGrid()
        {
            // The state object links the form, as Owner, to the base order query. Its BuildFilters
            // method is handed to LoadGrid below, so filtering is built from this state.
            FilterState filterState = new FilterState();
            filterState.Owner = this;
            // The service comes from the global configuration's provider service, not from the
            // constructor. A new OrderService is created each time this method runs.
            orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            filterState.OrderQuery = orderService.GetAllvwOrders();

            // The query is passed through unchanged (query => query), so all row narrowing comes
            // from filterState.BuildFilters. Rows are typed as vwOrders and shown as OrderViewDTO.
            LoadGrid<vwOrders, OrderViewDTO>(query => query, filterState.BuildFilters, null, false, true);
            // Loads the data right away, since AutoRefresh was turned off in the constructor.
            Content.Reload();

            // Set again after LoadGrid and Content.Reload, so the setting holds whatever those
            // calls did to it.
            reportGrid.AutoRefresh = false;
            // Print requests on the grid go to OnDataChanged rather than to a print handler.
            reportGrid.PrintRequested += OnDataChanged;
            reportGrid.MainGridView.CustomDrawRowIndicator += OnRowIndicatorCustomDraw;
            reportGrid.MainGridView.FilterPopupExcelCustomizeTemplate += OnFilterPopupExcelCustomize;
            // Set only after the event handlers above are attached. The subscriptions are in place
            // before events are suppressed.
            reportGrid.SuppressEvents = true;
            reportGrid.HideToolbarItems();
            // OpenReport is registered as the grid's data-changed callback, in addition to the
            // handlers attached above.
            reportGrid.AddDataChangedCallback(OpenReport);

            // A partial cancel from the command bar triggers a reload through OnReloadRequested.
            commandBar.PartialCancelRequested += OnReloadRequested;
            // Runs last, once the grid is bound, the data has been reloaded and all handlers are
            // attached.
            ValidateOrders();
        }

        #endregion === End Method(s) ===
    }
}
