/*
 * Sets up a search form for IxteVo orders. At construction it creates the order service and loads
 * the order grid from that service's entity query, along with the per-client publisher settings.
 * It then sets up the client, test and patient lookup panels and fills the priority and status
 * pickers. Filtering goes through a FilterState whose BuildFilters delegate is handed to LoadGrid,
 * so the grid filters the query that state holds. GetResultsLabel turns a client's publisher
 * setting into results-mode text, and all of this setup is skipped in the designer.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    [Area(typeof(ResourceEntry15))]
    internal partial class GridColumnSortBuilder : GridForm
    {
        #region IxteVo
        /// <summary>
        /// Returned by GetResultsLabel when the client's publisher setting has UseOnlyFinalResults
        /// set; RealTimeText covers the other configured case.
        /// </summary>
        private const string FinalOnlyText = "FINAL ONLY";
        private const string RealTimeText = "REAL TIME";
        #endregion

        #region Constants
        private const string DateTimeFormat = "MM/dd/yyyy hh:mm tt";
        private const string DateFormat = "MM/dd/yyyy";
        #endregion

        #region Fields
        private IProviderService providerService;
        /// <summary>
        /// Readonly, so it can only be set in a constructor; ConfigureOrderGrid narrows the order
        /// query with it when it is non-null.
        /// </summary>
        private readonly Expression<Func<Order, bool>> orderFilter;
        private OrderIxteVoService ixteVoService;
        private OrderRequisitionForm2 selectionComponent;
        #endregion

        #region Bar button identifiers
        /// <summary>
        /// Names of bar items; they are string identifiers and are not bound to the items here.
        /// </summary>
        private const string EditButtonName = "barButtonItemEdit";
        private const string MoreOptionsName = "barSubItemMoreOptions";
        private const string EditPatientItemName = "barItemEditPatient";
        private const string ResultInquiryItemName = "barItemResultInquiry";
        private const string DocumentsItemName = "barItemDocuments";
        private const string CasesItemName = "barItemCases";
        private const string TransmissionTrailItemName = "barItemTransmissionTrail";
        private const string SendToIxteVoItemName = "barItemSendToIxteVo"; // IxteVo
        private const string DoneItemName = "barItemDone";
        private const string NewSearchItemName = "barItemNewSearch";
        #endregion

        #region Controls Declarations
        private IContainer components;
        private OpenFileDialog openFileDialog;
        private LayoutControl layoutControl;
        protected LookupPanel PhysicianPanel;
        protected LookupPanel ClientGrid;
        protected LookupPanel PatientSearchGrid;
        protected LookupPanel ClientSearchGrid;
        protected RelationSelector PatientDetailGrid;
        private LayoutControlGroup RootLayoutGroup;
        private LayoutControlItem OrderStatusItem;
        private LayoutControlItem OrderPriorityItem;
        private LayoutControlItem SearchButtonItem;
        private LayoutControlItem ClearButtonItem;
        private LayoutControlItem ExportButtonItem;
        private EmptySpaceItem SpacerItem;
        private PanelControl FilterPanel;
        private CheckedComboBoxEdit orderStatusList;
        private CheckedComboBoxEdit orderPriorityList;
        private DateRangeSelector dateEditor;
        private DateRangeSelector amountEditor;
        private DateRangeSelector cityEditor;
        private LabelControl statusLabel;
        private LabelControl priorityLabel;
        #endregion

        #region Methods
        #region Constructor(s)
        public GridColumnSortBuilder()
        {
            this.InitializeComponent();
            // Export is the only command permission granted to this form.
            this.commandBar.Permissions = CommentPermissions.Export;
            this.commandBar.ResetClicked += new CloseHandler(this.OnResetFilters);
            // Automatic refresh is turned off, and ConfigureOrderGrid reloads the content
            // explicitly after LoadGrid.
            this.reportGrid.AutoRefresh = false;

            // In the designer, the service lookup and all data binding are skipped, so the
            // designer does not need GlobalConfiguration services.
            if (this.DesignMode)
                return;

            this.providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            this.InitializeBindings();
        }

        /// <summary>
        /// Chains to the parameterless constructor, which does the designer setup and
        /// InitializeBindings, then stores the expression; a null argument leaves the order query
        /// unfiltered.
        /// </summary>
        public GridColumnSortBuilder(Expression<Func<Order, bool>> expression = null)
            : this()
        {
            this.orderFilter = expression;
        }
        #endregion Constructor(s)

        #region Private methods
        private void InitializeBindings()
        {
            // Runs first because it creates ixteVoService and publisherSettings, which the
            // order grid and its labels depend on.
            this.ConfigureOrderGrid();
            // The remaining panels and pickers do not depend on each other; the captions come last
            // because the range selectors already exist after InitializeComponent.
            this.ConfigureClientGrid();
            this.BindPhysicianGrid();
            this.BindUnitGrid();
            this.ConfigurePatientSearchGrid();
            this.ConfigurePatientDetailGrid();
            this.PopulateOrderPriorities();
            this.PopulateOrderStatuses();

            this.cityEditor.Caption = ResourceStrings.GetString2(6917);
            this.amountEditor.Caption = ResourceStrings.GetString2(109136);
            this.dateEditor.Caption = ResourceStrings.GetString2(162413);
        }

        private void ConfigureOrderGrid()
        {
            // The state is owned by this form, and its BuildFilters is the filter callback
            // LoadGrid uses, so Orders must be set before the grid loads.
            var filterState = new FilterState();
            filterState.Owner = this;

            this.ixteVoService = this.providerService.Create<OrderIxteVoService>();
            // When orderFilter is null, every entity from the service is used; otherwise the same
            // query is narrowed with Where.
            filterState.Orders = this.orderFilter == null ? this.ixteVoService.GetAllEntities() : this.ixteVoService.GetAllEntities().Where(this.orderFilter);

            // Read once here and used by GetResultsLabel, which looks settings up by client id.
            this.publisherSettings = this.ixteVoService.GetResultIxtevoPublisherSettingByClient();

            // PassThroughOrders is the projection delegate from Order to OrderIxteVoDTO, and
            // BuildFilters supplies the filter for each load.
            this.LoadGrid<Order, OrderIxteVoDTO>(DelegateCache.Instance.PassThroughOrders, filterState.BuildFilters, null, false, true);
            this.Content.Reload();

            // Both entries are resource strings passed with availability true.
            this.reportGrid.ApplyItemAvailability(true, new string[] { ResourceStrings.GetString2(162462), ResourceStrings.GetString2(162485) });
            this.reportGrid.PrintRequested += new BillingSummaryPanel.GridEventHandler(this.OnTabValidating);
            this.commandBar.PartialCancelRequested += new ActionCompletedHandler(this.OnFormLoad);

            // Runs last so that it sees the grid after it has loaded.
            this.ValidateSelection();
        }

        /// <summary>
        /// Example: a client with no entry in publisherSettings gives an empty string; an entry
        /// with UseOnlyFinalResults true gives "FINAL ONLY", and false gives "REAL TIME".
        /// </summary>
        private string GetResultsLabel(OrderIxteVoDTO client)
        {
            IxtevoPublisherSettingDTO ixtevoPublisherSetting;

            if (!this.publisherSettings.TryGetValue(client.ClientId, out ixtevoPublisherSetting))
                return String.Empty;

            if (ixtevoPublisherSetting.UseOnlyFinalResults)
                return FinalOnlyText;
            else
                return RealTimeText;
        }

        private void PopulateOrderPriorities()
        {
            // Forces typed text to upper case; each item holds only the display string of an
            // OrderPriority value, not the enum itself.
            orderPriorityList.Properties.CharacterCasing = CharacterCasing.Upper;
            // create collection with Enum items
            foreach (OrderPriority _current in Enum.GetValues(typeof(OrderPriority)))
                this.orderPriorityList.Properties.Items.Add(new CheckedListBoxItem(EnumHelper.ValueToString(_current)));
        }

        private void PopulateOrderStatuses()
        {
            // Only statuses that pass IsValidOrderStatus are listed. Unlike the priority items,
            // each item stores the enum value, with its display string as the description.
            foreach (var orderStatus in Enum.GetValues(typeof(OrderStatus)).Cast<OrderStatus>().Where(DelegateCache.Instance.IsValidOrderStatus))
            {
                this.orderStatusList.Properties.Items.Add(new CheckedListBoxItem(orderStatus, orderStatus.ValueToString()));
            }
        }

        private void ConfigurePatientSearchGrid()
        {
            // An empty ListIds list is passed as the starting selection, so no test is
            // preselected.
            var query = new ActiveOrderEntryQuery { ListIds = new List<int>() };

            this.PatientSearchGrid
                .SetSource<TestItem, TestDetailsForm>(query, ResourceStrings.GetString2(18281), DelegateCache.Instance.ApplyCodeSort)
                .Configure<TestItem>(DelegateCache.Instance.FilterByCode);

            this.PatientSearchGrid.RefreshLayout();
            this.PatientSearchGrid.Enabled = true;
            this.PatientSearchGrid.ShowRequiredMark = false;
            this.PatientSearchGrid.ShowCheckPanel = false;
        }

        private void ConfigureClientGrid()
        {
            // Limits the client lookup to clients with at least one integration peer whose code
            // equals the IxteVo peer code; clients with no peers are left out.
            var relation = new ClientRelation
            {
                Filter = t => t.IntegrationPeers.Any(m =>
                    m.IntegrationPeer.Code == MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo.OrderIxteVoService.IxteVoPublisherIntegrationCode),
                ListIds = new List<int>()
            };

            // SetSource binds the query, title and sort, and the chained Configure adds the code
            // filter; the layout is refreshed afterwards so it picks up the new source.
            this.ClientSearchGrid
                .SetSource<ClientSummary, ClientEditForm>(relation, ResourceStrings.GetString2(17756), DelegateCache.Instance.ApplyRecordCodeSort)
                .Configure<ClientSummary>(DelegateCache.Instance.FilterRecordByCode);

            this.ClientSearchGrid.RefreshLayout();
            this.ClientSearchGrid.ShowCheckPanel = false;
            this.ClientSearchGrid.ShowRequiredMark = false;
        }

        private void ConfigurePatientDetailGrid()
        {
            // The loader starts with an empty id set, so no patient is preselected, and
            // AddNameFilters supplies the name-based filtering.
            this.PatientDetailGrid
                .BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), DelegateCache.Instance.ApplyDefaultSort)
                .InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.AddNameFilters);

            // The customization state is toggled before the check panel and the warning are
            // hidden.
            this.PatientDetailGrid.ToggleCustomization();
            this.PatientDetailGrid.CheckPanelVisible = false;
            this.PatientDetailGrid.WarningVisible = false;
        }
        #endregion Private methods
        #endregion
    }
}
