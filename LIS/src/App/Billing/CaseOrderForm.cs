/*
 * Builds a grid form that lists orders, optionally narrowed by a predicate the caller passes in,
 * beside lookup panels for clients, tests and patients and checked combo boxes for priority and
 * status. The constructor stores the predicate, creates the designer controls and sets up the
 * command bar and report grid. Outside design mode it then fetches the provider service and calls
 * InitializeOrdersView. That method runs InitializeOrderGrid first, which needs providerService to
 * be set already to create the order service, and builds the grid query from the stored predicate.
 * The other loaders each set up one control, and the date captions are applied last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Vendors;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(ResourceEntry15))]
    internal partial class CaseOrderForm : GridForm
    {
        #region Constants
        /// <summary>
        /// Month first, 12-hour clock with an AM/PM designator (tt); the date-only format below
        /// drops the time part.
        /// </summary>
        private const string DateTimeDisplayFormat = "MM/dd/yyyy hh:mm tt";
        private const string DateDisplayFormat = "MM/dd/yyyy";
        private const string EditButtonName = "barButtonItemEdit";
        private const string MoreOptionsButtonName = "barSubItemMoreOptions";
        private const string EditPatientButtonName = "barItemEditPatient";
        private const string ResultInquiryButtonName = "barItemResultInquiry";
        private const string DocumentsButtonName = "barItemDocuments";
        private const string CasesButtonName = "barItemCases";
        private const string SendToPracticeFusionButtonName = "barItemSendToPracticeFusion";
        private const string DoneButtonName = "barItemDone";
        private const string NewSearchButtonName = "barItemNewSearch";
        #endregion

        #region Services
        private readonly IProviderService providerService;
        #endregion

        #region Fields
        /// <summary>
        /// Null means no restriction: InitializeOrderGrid then uses every entity the order service
        /// returns.
        /// </summary>
        private readonly Expression<Func<Order, bool>> orderFilter;
        private OrderPracticeFusionService orderPracticeFusionService;
        private OrderRequisitionForm2 toolbarHelper;
        #endregion

        #region Controls
        private IContainer components;
        private OpenFileDialog openFileDialog;
        private LayoutControl layoutControl;
        protected LookupPanel firstGridBar;
        protected LookupPanel clientPanel;
        protected LookupPanel patientGrid;
        protected LookupPanel clientGrid;
        protected RelationSelector orderPanel;
        private LayoutControlGroup rootGroup;
        private LayoutControlItem editItem;
        private LayoutControlItem searchItem;
        private LayoutControlItem statusItem;
        private LayoutControlItem priorityItem;
        private LayoutControlItem clientItem;
        private EmptySpaceItem spacerItem;
        private PanelControl filterPanel;
        private CheckedComboBoxEdit clientComboBox;
        private CheckedComboBoxEdit physicianComboBox;
        private DateRangeSelector clientFilter;
        private DateRangeSelector dateFromFilter;
        private DateRangeSelector dateToFilter;
        private LabelControl statusLabel;
        private LabelControl priorityLabel;
        #endregion

        #region Constructors
        /// <summary>
        /// Chains to the filtering constructor with null, so this form lists all orders.
        /// </summary>
        public CaseOrderForm()
            : this(null)
        {
        }

        public CaseOrderForm(Expression<Func<Order, bool>> orderFilter = null)
        {
            this.orderFilter = orderFilter;
            InitializeComponent();

            commandBar.Permissions = CommentPermissions.Export;
            commandBar.ResetClicked += OnResetClicked;
            // With automatic refresh off, the grid loads only through the explicit Content.Reload
            // in InitializeOrderGrid.
            reportGrid.AutoRefresh = false;
            reportGrid.ShowFilterRow = true;

            // In design mode the service lookup and every data loader are skipped, leaving only
            // the designer layout and the settings above.
            if (DesignMode)
                return;

            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            InitializeOrdersView();
        }
        #endregion

        #region Methods
        private void InitializeOrdersView()
        {
            InitializeOrderGrid();

            InitializeClientFilter();

            BuildPhysicianFilter();

            BuildClientFilter();

            LoadPatientGrid();

            LoadPatientLookup();

            LoadPriorityFilter();

            LoadStatusFilter();

            dateToFilter.Caption = ResourceStrings.GetString2(6917);
            dateFromFilter.Caption = ResourceStrings.GetString2(109136);
            clientFilter.Caption = ResourceStrings.GetString2(162413);
        }

        private void InitializeOrderGrid()
        {
            orderPracticeFusionService = providerService.Create<OrderPracticeFusionService>();

            // The predicate goes to Where as an expression tree rather than a compiled delegate,
            // and is applied only when a filter was supplied.
            var orders = orderFilter == null ?
                orderPracticeFusionService.GetAllEntities() :
                orderPracticeFusionService.GetAllEntities().Where(orderFilter);

            // The FilterClosure carries this form and the already-narrowed orders, so BuildFilters
            // works from that set when the grid asks for its filters.
            LoadGrid<Order, OrderPracticeFusionDTO>(DelegateCache.Instance.ReturnOrderQuery, new FilterClosure { Owner = this, orders = orders }.BuildFilters, null, false, true);
            Content.Reload();

            reportGrid.ApplyItemAvailability(true, new[] { ResourceStrings.GetString2(162462), ResourceStrings.GetString2(162485) });
            reportGrid.PrintRequested += OnSelectionEdited;
            commandBar.PartialCancelRequested += OnFormLoad;

            // Runs only after the content has been reloaded and both event handlers are attached.
            ValidateSelection();
        }

        private void LoadPriorityFilter()
        {
            // Items are shown upper-cased. Each OrderPriority value becomes an item that holds
            // only its display text, in the ascending underlying-value order that Enum.GetValues
            // returns, so checked priorities read back as strings, unlike the status items.
            physicianComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            foreach (var item in Enum.GetValues(typeof(OrderPriority)))
            {
                physicianComboBox.Properties.Items.Add(new CheckedListBoxItem(EnumHelper.ValueToString((OrderPriority)item, true)));
            }
        }

        private void LoadStatusFilter()
        {
            // Only statuses that IsKnownStatus accepts are offered; each item keeps the
            // OrderStatus value itself, with its display text as the description.
            var statuses = Enum.GetValues(typeof(OrderStatus))
               .Cast<OrderStatus>()
               .Where(DelegateCache.Instance.IsKnownStatus);
            foreach (var status in statuses)
            {
                clientComboBox.Properties.Items
                    .Add(new CheckedListBoxItem(status, EnumHelper.ValueToString(status, true)));
            }
        }

        private void LoadPatientGrid()
        {
            // The query starts with an empty, non-null id list.
            var query = new ActiveOrderEntryQuery
            {
                ListIds = new List<int>()
            };

            // Configure is chained onto the result of SetSource, and RefreshLayout runs afterwards
            // so the panel's layout reflects that source before its flags are set.
            patientGrid
                .SetSource<TestItem, TestDetailsForm>(query, ResourceStrings.GetString2(18281), DelegateCache.Instance.SortLabOrders)
                .Configure<TestItem>(DelegateCache.Instance.OrderEntriesByCodeName);

            patientGrid.RefreshLayout();
            patientGrid.Enabled = true;
            patientGrid.ShowRequiredMark = false;
            patientGrid.ShowCheckPanel = false;
        }

        private void InitializeClientFilter()
        {
            // The peer code is read once into a local and captured by the Filter lambda, so a
            // client matches when any of its IntegrationPeers has an IntegrationPeer whose Code
            // equals that string.
            var peerCode = ResourceStrings.GetString2(167098);
            var relation = new ClientRelation
            {
                Filter = x => x.IntegrationPeers.Any(m => m.IntegrationPeer.Code == peerCode),
                ListIds = new List<int>()
            };

            clientGrid
                .SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), DelegateCache.Instance.SortItemsByCode)
                .Configure<ClientSummary>(DelegateCache.Instance.OrderItemsByCodeName);

            clientGrid.RefreshLayout();
            clientGrid.ShowCheckPanel = false;
            clientGrid.ShowRequiredMark = false;
        }

        private void LoadPatientLookup()
        {
            // The loader is bound with no initial patient ids, then InitializeData applies the
            // patient sorting configuration for the same PatientDTO and PatientModel2 pair.
            orderPanel
                .BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), DelegateCache.Instance.SortPatients)
                .InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.ConfigurePatientSorting);

            // Runs after the loader is bound and its data initialized; the check panel and warning
            // are hidden afterwards.
            orderPanel.ToggleCustomization();
            orderPanel.CheckPanelVisible = false;
            orderPanel.WarningVisible = false;
        }
        #endregion
    }
}
