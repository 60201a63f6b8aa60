/*
 * Hosts a form that lists lab orders in a virtual grid and shows their results in several tabbed
 * result grids. The constructor reads settings and services, then wires the order data source, a
 * background loader and each grid in a fixed sequence. The data source filter decides which orders
 * appear: by default only ids held in loadedOrderIds pass. The static factories either add ids to
 * that set or hand the data source a patient or history filter, then refresh the view. Filter
 * pickers get their value lists from a table of providers keyed by field name.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.ExpressGridEditEntity.DataSources;
using LIS.Express.Forms.Results;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry28))]
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        private const string StandardCategory = "Standard";
        private const string ToxicologyCategory = "Toxicology";
        private const string ToxicologyAlphaCategory = "Toxicology Alpha";
        private const string MicrobiologyCategory = "Microbiology";
        private const string MicrobiologyAlphaCategory = "Microbiology Alpha";
        private const string PathologyCategory = "Pathology";

        private string consistentToxicology;
        private string inconsistentToxicology;

        private IGridPresenter<OrderDTO> orderGrid;
        private IGridPresenter<OrderResultDTO> chemistryResults;
        private IGridPresenter<OrderResultDTO> haematologyResults;
        private IGridPresenter<OrderResultDTO> immunologyResults;
        private IGridPresenter<OrderResultDTO> fourthResultGrid;
        private IGridPresenter<OrderMicrobiologyResultDTO> microbiologyResults;
        private IGridPresenter<OrderResultDTO> alphaResultsLoader;

        private readonly LoadState scope;
        private readonly TestType testType;
        private readonly bool includeHistory;
        private readonly int? defaultPatientId;
        protected IProviderService providerService;
        private readonly InquiryService inquiryService;
        /// <summary>
        /// Maps a DTO property name to a function returning the values offered when filtering on
        /// that field; RegisterStatusValues fills it and HandleFilterFieldValues reads it.
        /// </summary>
        private readonly Dictionary<string, Func<object[]>> fieldValueProviders;
        /// <summary>
        /// Ids of orders admitted by the default data source filter; LoadRestrictedOrders keeps
        /// additions within the count returned by GetMaxAllowedOrders.
        /// </summary>
        private readonly HashSet<int> loadedOrderIds;
        private VirtualGridDataSource<OrderDTO> orderDataSource;
        private BindingList<OrderDTO> orderList;
        private LoadDataManager<IEnumerable<OrderDTO>> loadDataManager;
        /// <summary>
        /// Its token is handed to the loader in InitializeLoader, so it is created in the
        /// constructor before that call.
        /// </summary>
        private CancellationTokenSource loadCancellation;
        private bool disposed;
        private readonly ResultRulesSettings orderLimits;

        private const string MinusOrderButtonName = "barButtonMinusOrderGrid";
        private const string EditOrderButtonName = "barButtoneditOrderGrid";
        private const string MoreOptionsItemName = "barSubItemMoreOption";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";

        private IContainer components;
        private PanelControl filterPanel;
        private PanelControl gridPanel;
        private PanelControl microbiologyPanel;
        private PanelControl toxicologyPanel;
        private PanelControl pathologyPanel;
        private SimpleButton actionButton;
        private ExpressGridEditEntity gridEditEntity;
        private LabelControl orderLabel;
        private LabelControl resultsLabel;
        private XtraTabControl resultTabs;
        private XtraTabPage standardTab;
        private ExpressGridEditEntity standardGrid;
        private XtraTabPage toxicologyTab;
        private ExpressGridEditEntity toxicologyGrid;
        private XtraTabPage pathologyTab;
        private ExpressGridEditEntity pathologyGrid;
        private XtraTabPage microbiologyTab;
        private ExpressGridEditEntity microbiologyGrid;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit resultComment;
        private LabelControl commentLabel;
        private LabelControl destinationLabel;
        private LIS.Express.Controls.ExpressCommentPanel commentPanel;
        private SimpleButton printButton;
        private LIS.Express.Controls.ExpressSingleDestinationPicker.ExpressSingleDestinationPicker destinationPicker;
        private XtraTabPage alphaMicrobiologyTab;
        private ExpressGridEditEntity alphaMicrobiologyGrid;
        private XtraTabPage immunologyTab;
        private ExpressGridEditEntity pathologyGrid2;
        private CheckEdit showHistoryCheck;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="scope">Load state.</param>
        /// <param name="testType">Test type.</param>
        /// <param name="includeHistory">Whether history is included.</param>
        /// <param name="patientSummaryOverallPastDays">Patient summary overall past days.</param>
        public OrderResultGridConfigurator(LoadState scope = LoadState.Idle, TestType testType = TestType.TestOrder, bool includeHistory = false, int? patientSummaryOverallPastDays = null)
        {
            // Runs first so the designer controls (gridEditEntity, the result grids, actionButton)
            // exist before the Initialize and Bind steps below attach to them.
            InitializeComponent();

            this.scope = scope;
            this.testType = testType;
            this.includeHistory = includeHistory;
            defaultPatientId = patientSummaryOverallPastDays;
            loadedOrderIds = new HashSet<int>();
            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            // The inquiry service is created through providerService, so the provider lookup on
            // the previous line must come first.
            this.inquiryService = providerService.Create<InquiryService>();
            fieldValueProviders = new Dictionary<string, Func<object[]>>();
            loadCancellation = new CancellationTokenSource();
            orderLimits = SettingsStore.GetResultSetting();

            // The data source is built before everything else because the factory methods call
            // SetFilter on orderDataSource and rely on the id-based default filter set here.
            InitializeDataSource();
            InitializeLoader();
            RegisterStatusValues();
            InitializeOrderGrid();
            InitializeMicrobiologyGrid();
            BindChemistryResults();
            InitializeToxicologyGrid();
            InitializePathologyGrid();
            BindMicrobiologyResults();
            BindSensitivityResults();
            LoadToxicology();
        }

        /// <summary>
        /// Both keys are computed once per type from the Yes and No members of
        /// ToxicologyRxVerification via EnumHelper.ValueToString with its flag set to true.
        /// </summary>
        private static readonly string consistentToxicologyKey = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ToxicologyRxVerification.Yes, true);
        private static readonly string inconsistentToxicologyKey = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ToxicologyRxVerification.No, true);

        #region Methods

        /// <summary>
        /// The default id filter stays in place, so the grid shows only the ids that
        /// LoadRestrictedOrders accepts within the order limit.
        /// </summary>
        public static OrderResultGridConfigurator CreateForOrderIds(IList<int> orderIds)
        {
            var result = new OrderResultGridConfigurator(LoadState.Idle, TestType.TestOrder);
            result.LoadRestrictedOrders(orderIds);
            return result;
        }

        /// <summary>
        /// overallPastDays is also passed as the constructor's last argument; the history filter is
        /// applied after construction, so it is set after the default id filter.
        /// </summary>
        public static OrderResultGridConfigurator CreateForHistory(int patientId, int overallPastDays, TimeSpan timeOfDayToRunOrder)
        {
            var result = new OrderResultGridConfigurator(LoadState.Idle, TestType.TestOrder, false, overallPastDays);
            result.ApplyHistoryFilter(patientId, overallPastDays, timeOfDayToRunOrder);
            return result;
        }

        /// <summary>
        /// The form is returned with its action button disabled and rows limited to the given
        /// patient's orders.
        /// </summary>
        public static OrderResultGridConfigurator CreateDisabledForPatient(int patientId)
        {
            var result = new OrderResultGridConfigurator(LoadState.Idle, TestType.TestOrder);
            result.actionButton.Enabled = false;
            result.ApplyPatientFilter(patientId);
            return result;
        }

        private void LoadRestrictedOrders(IList<int> orderIds)
        {
            // Ids already loaded are dropped, so repeated calls with overlapping lists never count
            // an order twice against the limit.
            var ids = orderIds.Except(loadedOrderIds).ToList();
            // An empty input list returns here, before the limit check and the refresh.
            if (!orderIds.Any())
                return;

            var maximumAllowedResultEntryOrders = GetMaxAllowedOrders();
            // Remaining capacity; for example, a limit of 10 with 8 orders loaded gives 2.
            var canAddLoadNewOrders = maximumAllowedResultEntryOrders - loadedOrderIds.Count;
            
            // When more new ids arrive than fit, the user is shown the limit, but loading still
            // goes on with as many as fit.
            if (canAddLoadNewOrders < ids.Count)
            {
                MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ResultEntryAlertLoadOrderRestrictionFormat, maximumAllowedResultEntryOrders), ReviewStage.Draft, MessageBoxButtons.OK, "", this);
            }
            // Take keeps the first ids in input order: with a limit of 10, 8 loaded and 5 new ids,
            // only the first 2 are added. A zero or negative capacity makes Take yield nothing.
            foreach (var id in ids.Take(canAddLoadNewOrders))
            {
                loadedOrderIds.Add(id);
            }
           
            // The default filter lambda reads loadedOrderIds each time it is evaluated, so the set
            // changes above only show after the grid view is refreshed.
            RefreshGridView();
        }


        private void ApplyHistoryFilter(int patientId, int overallPastDays, TimeSpan timeOfDayToRunOrder)
        {
            // The inquiry service builds the filter from the patient, the day span and the time of
            // day; the view is refreshed afterwards so it applies.
            var filter = this.inquiryService.GetOrderHistoryFilter(patientId, overallPastDays, timeOfDayToRunOrder);
            orderDataSource.SetFilter(filter);

            RefreshGridView();
        }


        private void ApplyPatientFilter(int patientId)
        {
            // Keeps only rows whose PatientId equals the given patient.
            orderDataSource.SetFilter(_dto => _dto.PatientId == patientId);

            RefreshGridView();
        }

        #region GridView

        private void RegisterStatusValues()
        {
            // The key is the property name of OrderDTO.Status as produced by
            // TypeUtils.GetPropertyName, so it matches the field name the data source sends when
            // it asks for filter values.
            fieldValueProviders.Add(
             TypeUtils.GetPropertyName((OrderDTO order) => order.Status),
             DelegateCache.Instance.GetOrderStatusValues);
        }

        private void HandleFilterFieldValues(object sender, FilterFieldEventArgs e)
        {
            // Fields with no registered provider leave e.Values untouched; a registered provider
            // is invoked again on every request.
            if (fieldValueProviders.ContainsKey(e.FieldName))
            {
                e.Values = fieldValueProviders[e.FieldName]();
            }
        }

        private void InitializeDataSource()
        {
            // The BindingList is shared with the virtual data source. Because the filter below
            // admits only ids in loadedOrderIds, a new form shows no orders until ids are added or
            // another filter is set.
            orderList = new BindingList<OrderDTO>();
            this.orderDataSource = new VirtualGridDataSource<OrderDTO>(inquiryService, orderList);
            orderDataSource.FilterFieldRequested += HandleFilterFieldValues;
            orderDataSource.RowsLoaded += QueueRowIdsForLoad;
            orderDataSource.SetFilter(_dto => this.loadedOrderIds.Contains(_dto.Id));
        }

        private void InitializeLoader()
        {
            // Batches of ids go to FetchOrderDetails, with 10 passed as the manager's second
            // argument and the form's cancellation token as the third; fetched orders come back
            // through OnProcess to DisplayOrders.
            loadDataManager = new LoadDataManager<IEnumerable<OrderDTO>>(ids => FetchOrderDetails(ids), 10, loadCancellation.Token);
            loadDataManager.OnProcess += DisplayOrders;
        }

        private void InitializeOrderGrid()
        {
            // BuildMenu is handed to the builder. Row selection, reload and print on the order
            // grid go to the form's handlers, and ClearSelection6 runs only after this wiring is
            // done.
            orderGrid = this.gridEditEntity.CreateGridBuilder<OrderDTO>(BuildMenu);
            this.gridEditEntity.RowSelected += HandleRowSelected;
            this.gridEditEntity.Reload += OnRefreshRequested;
            this.gridEditEntity.OnPrintClick(PrintSelectedOrders);
            orderGrid.ClearSelection6();
        }

        private void InitializeMicrobiologyGrid()
        {
            // The builder created on microbiologyGrid is kept in fourthResultGrid, with
            // ConfigureResultColumns passed to it; selection and print on that grid go to the
            // urinalysis handlers.
            fourthResultGrid = this.microbiologyGrid.CreateGridBuilder<OrderResultDTO>(ConfigureResultColumns);
            this.microbiologyGrid.RowSelected += UpdateUrinalysisTabTitle;
            this.microbiologyGrid.OnPrintClick(PrintUrinalysisResults);
        }

        private void InitializeToxicologyGrid()
        {
            // The builder created on pathologyGrid is kept in haematologyResults, and ResetLayout
            // runs right after creation, before its selection and print handlers are attached.
            haematologyResults = this.pathologyGrid.CreateGridBuilder<OrderResultDTO>(ConfigureSorting);
            haematologyResults.ResetLayout();
            this.pathologyGrid.RowSelected += UpdateSummaryTabTitle;
            this.pathologyGrid.OnPrintClick(PrintHaematologyResults);
        }

        private void InitializePathologyGrid()
        {
            // The builder created on pathologyGrid2 is kept in immunologyResults with
            // SortBySortOrder passed to it, and its layout is reset before the immunology handlers
            // are attached.
            immunologyResults = this.pathologyGrid2.CreateGridBuilder<OrderResultDTO>(SortBySortOrder);
            immunologyResults.ResetLayout();
            this.pathologyGrid2.RowSelected += UpdateImmunologyTabTitle;
            this.pathologyGrid2.OnPrintClick(PrintImmunologyResults);
        }
        #endregion
        #endregion 
    }
}
