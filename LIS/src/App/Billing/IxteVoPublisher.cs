/*
 * Sets up a grid form that lists IxteVo orders and lets the user narrow them with lookup panels
 * for clients, physicians, tests and patients. The constructor configures the command bar and grid
 * and then, outside the designer, resolves the provider service and loads every lookup. Chosen
 * physician or test ids are turned into expressions over vwOrderIxtevo by the IxteVo order
 * service, and GetSelectedOrders returns the rows highlighted in the multi-select grid as order
 * DTOs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using LIS.Express.AccessDbRelation.Physicians;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class IxteVoPublisher : GridForm
    {
        private const string FinalOnlyLabel = "FINAL ONLY";
        private const string RealTimeLabel = "REAL TIME";
        /// <summary>
        /// hh is a 12-hour clock, so tt is needed to add the AM/PM marker; otherwise morning and
        /// evening times would look the same.
        /// </summary>
        private const string DateTimeFormat = "MM/dd/yyyy hh:mm tt";
        private const string DateFormat = "MM/dd/yyyy";

        private const string EditBarItemName = "barButtonItemEdit";
        private const string MoreOptionsBarItemName = "barSubItemMoreOptions";
        private const string EditPatientBarItemName = "barItemEditPatient";
        private const string ResultInquiryBarItemName = "barItemResultInquiry";
        private const string DocumentsBarItemName = "barItemDocuments";
        private const string CasesBarItemName = "barItemCases";

        private const string TransmissionTrailBarItemName = "barItemTransmissionTrail";
        private const string SendToIxteVoBarItemName = "barItemSendToIxteVo";

        // Actions
        private const string DoneBarItemName = "barItemDone";
        private const string NewSearchBarItemName = "barItemNewSearch";

        /// <summary>
        /// Optional extra constraint on the order view; it is null when the parameterless
        /// constructor is used.
        /// </summary>
        private readonly Expression<Func<vwOrderIxtevo, bool>> viewFilter;
        private IProviderService providerService;
        private IOrderIxtevoServices orderIxtevoServices;
        private OrderRequisitionForm2 lookupCache;
        /// <summary>
        /// Publisher settings keyed by an integer id.
        /// </summary>
        private IDictionary<int, IxtevoPublisherSettingDTO> publisherSettings;

        private IContainer components;
        private OpenFileDialog openFileDialog;
        private LayoutControl layoutControl;
        protected LookupPanel FilterPanelOne;
        protected LookupPanel FilterPanelTwo;
        protected LookupPanel FilterPanelThree;
        protected LookupPanel FilterPanelFour;
        protected RelationSelector ResultGrid;
        private LayoutControlGroup rootGroup;
        private LayoutControlItem clientItem;
        private LayoutControlItem physicianItem;
        private LayoutControlItem testItem;
        private LayoutControlItem patientItem;
        private LayoutControlItem searchItem;
        private EmptySpaceItem spacerItem;
        private PanelControl filterPanel;
        private CheckedComboBoxEdit physicianComboBox;
        private CheckedComboBoxEdit priorityFilterEdit;
        private DateRangeSelector startDateEditor;
        private DateRangeSelector endDateEditor;
        private DateRangeSelector clientLookup;
        private LabelControl physicianLabel;
        private LabelControl testLabel;

        public IxteVoPublisher()
        {
            InitializeComponent();

            commandBar.Permissions = CommentPermissions.Export;
            // Reset on the command bar goes through ClearFiltersChanged, so clearing filters and
            // resetting share one handler.
            commandBar.ResetClicked += ClearFiltersChanged;
            reportGrid.ShowFooter = false;
            // Multi-select lets GetSelectedOrders return more than one row.
            reportGrid.MultiSelect = true;

            // In the designer, service resolution and lookup loading are skipped, so
            // providerService stays null there.
            if (DesignMode) return;

            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            InitializeLookups();
        }

        /// <summary>
        /// Chaining to this() runs InitializeLookups before viewFilter is assigned, so the lookup
        /// loading still sees a null filter.
        /// </summary>
        public IxteVoPublisher(Expression<Func<vwOrderIxtevo, bool>> filterExp = null) : this()
        {
            this.viewFilter = filterExp;
        }

        /// <summary>
        /// Returns an empty list when nothing is selected.
        /// </summary>
        public IEnumerable<OrderIxtevoViewDTO> GetSelectedOrders()
        {
            // Cast to ColumnView to reach GetSelectedRows and GetRow, which work on row handles
            // rather than data indexes.
            var gridView = (ColumnView)reportGrid.MainGridView;
            var selectedRowHandles = gridView.GetSelectedRows();
            // Handles that have no data object, such as group rows, give null from GetRow and are
            // dropped here.
            var selectedObjects = selectedRowHandles
                .Select(selectedRowHandle => gridView.GetRow(selectedRowHandle))
                .Where(selectedObject => selectedObject != null);

            // The direct cast throws if a row is not an OrderIxtevoViewDTO. ToList takes a
            // snapshot, so later selection changes do not alter the returned sequence.
            return selectedObjects
                .Select(selectedObject => (OrderIxtevoViewDTO)selectedObject)
                .ToList();
        }

        #region Event Filters

        /// <summary>
        /// Returns null when no physician is chosen, meaning no physician constraint, so callers
        /// must allow for a null expression.
        /// </summary>
        private Expression<Func<vwOrderIxtevo, bool>> BuildPhysicianFilter()
        {
            if (FilterPanelOne.SelectedIdsView.Any())
            {
                return orderIxtevoServices.GetPhysicianFilter(FilterPanelOne.SelectedIdsView.ToList());
            }

            return null;
        }

        /// <summary>
        /// Same contract as BuildPhysicianFilter, but it reads the test panel.
        /// </summary>
        private Expression<Func<vwOrderIxtevo, bool>> BuildTestFilter()
        {
            if (FilterPanelThree.SelectedIdsView.Any())
            {
                return orderIxtevoServices.GetTestFilter(FilterPanelThree.SelectedIdsView.ToList());
            }

            return null;
        }

        #endregion

        /// <summary>
        /// Runs the lookups in a fixed order, then sets the date and client captions from resource
        /// ids once the panels are built.
        /// </summary>
        private void InitializeLookups()
        {
            LoadIxtevoOrders();
            ConfigureClientFilter();
            LoadPhysicians();
            ApplyUnitIntegrationFilter();
            LoadTests();
            LoadPatients();
            PopulatePriorityItems();
            PopulateStatusItems();

            clientLookup.Caption = ResourceStrings.GetString2(6917);
            endDateEditor.Caption = ResourceStrings.GetString2(109136);
            startDateEditor.Caption = ResourceStrings.GetString2(162413);
        }

        private void ConfigureClientFilter()
        {
            var peerCode = ResourceStrings.GetString2(162440);
            // Keeps only clients linked to an integration peer whose code equals the resource
            // string. ListIds starts empty, so no client is preselected.
            var relation = new ClientRelation
            {
                Filter = client => client.IntegrationPeers.Any(peer => peer.IntegrationPeer.Code == peerCode),
                ListIds = new List<int>()
            };

            // SetSource returns the panel, so Configure chains onto the same source to add
            // code/name search criteria.
            FilterPanelFour
                .SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplyCodeNameSort)
                .Configure<ClientSummary>(DelegateCache.Instance.BuildCodeNameCriteria);

            FilterPanelFour.RefreshLayout();
            // Hides the check panel and the required mark because the client filter is optional.
            FilterPanelFour.ShowCheckPanel = false;
            FilterPanelFour.ShowRequiredMark = false;
        }

        private void LoadPatients()
        {
            // Starts with an empty id set, so no patients are preselected, and sorts patients by
            // code for loading and by name for display.
            ResultGrid
                .BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), DelegateCache.Instance.SortPatientsByCode)
                .InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.ApplyPatientNameSort);

            // Hides the check panel and the warning area; this patient selector is used only for
            // picking.
            ResultGrid.ToggleCustomization();
            ResultGrid.CheckPanelVisible = false;
            ResultGrid.WarningVisible = false;
        }

        private void LoadPhysicians()
        {
            // Empty ListIds means no physicians start selected, so BuildPhysicianFilter returns
            // null until the user picks one.
            var relation = new PhysicianAccessDbRelation { ListIds = new List<int>() };

            FilterPanelOne
                .SetSource<PhysicianDTO, ContactFilterBuilder>(relation, ResourceStrings.GetString2(150042), ApplyPhysicianSort)
                .Configure<PhysicianDTO>(AddPhysicianSortKeys);

            FilterPanelOne.RefreshLayout();
            FilterPanelOne.Enabled = true;
            FilterPanelOne.ShowRequiredMark = false;
            FilterPanelOne.ShowCheckPanel = false;
        }

        private void LoadTests()
        {
            // The test lookup draws on active order-entry items, with none preselected.
            var query = new ActiveOrderEntryQuery { ListIds = new List<int>() };

            FilterPanelThree
                .SetSource<TestItem, TestDetailsForm>(query, ResourceStrings.GetString2(18281), ApplyCodedItemSort)
                .Configure<TestItem>(DelegateCache.Instance.BuildCodeNameOrder);

            FilterPanelThree.RefreshLayout();
            FilterPanelThree.Enabled = true;
            FilterPanelThree.ShowRequiredMark = false;
            FilterPanelThree.ShowCheckPanel = false;
        }
    }
}
