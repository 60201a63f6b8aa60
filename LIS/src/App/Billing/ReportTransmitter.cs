/*
 * Shows a chosen set of orders in a virtual grid, with their results spread over several tabbed
 * result grids. Static factories build the form and then pick which orders appear: either explicit
 * ids gathered in selectedOrderIds, or a filter the inquiry service builds for a patient,
 * department and time window. The constructor resolves services, builds the order data source and
 * batch loader, registers filter values and wires each grid in a fixed order, because later steps
 * read fields set by earlier ones. Toxicology verification keys are turned into display text taken
 * from result settings, falling back to the keys themselves.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressSingleDestinationPicker;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.ExpressGridEditEntity.DataSources;
using LIS.Express.Forms.Results;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace App.Billing
{
    [Area(typeof(ResourceEntry28))]
    internal partial class ReportTransmitter : ScannerForm
    {
        private const string StandardCategory = "Standard";
        private const string ToxicologyCategory = "Toxicology";
        private const string ToxicologyAlphaCategory = "Toxicology Alpha";
        private const string MicrobiologyCategory = "Microbiology";
        private const string MicrobiologyAlphaCategory = "Microbiology Alpha";
        private const string PathologyCategory = "Pathology";

        /// <summary>
        /// Display text for the positive and negative toxicology keys, set by
        /// ApplyConsistencySettings at the end of the constructor and read by
        /// ResolveToxicologyValue.
        /// </summary>
        private string consistentToxicology;
        private string inconsistentToxicology;

        private IGridPresenter<OrderDTO> OrderSelection;
        private IGridPresenter<OrderResultDTO> PrimaryResults;
        private IGridPresenter<OrderResultDTO> SecondaryResults;
        private IGridPresenter<OrderResultDTO> TertiaryResults;
        private IGridPresenter<OrderResultDTO> QuaternaryResults;
        private IGridPresenter<OrderMicrobiologyResultDTO> MicrobiologyResults;
        private IGridPresenter<OrderResultDTO> FinalResults;

        private readonly TestType testType;
        private readonly bool isPreliminary;
        private readonly int? orderLimit;
        private readonly IProviderService providerService;
        private readonly InquiryService inquiryService;
        /// <summary>
        /// Maps a grid field name to a function that produces the values offered in that field's
        /// filter; RegisterStatusValueProvider fills it and OnFilterFieldValues reads it.
        /// </summary>
        private readonly Dictionary<string, Func<object[]>> filterValueProviders;
        /// <summary>
        /// Ids of orders the grid shows; the predicate installed in InitializeOrderGrid tests
        /// membership in this set, so ids added later take effect without installing a new filter.
        /// </summary>
        private readonly HashSet<int> selectedOrderIds;
        private VirtualGridDataSource<OrderDTO> orderDataSource;
        private BindingList<OrderDTO> orderItems;
        private LoadDataManager<IEnumerable<OrderDTO>> orderDataManager;
        private readonly CancellationTokenSource cancellation;
        private bool disposed;

        private const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const string EditOrderGridButtonName = "barButtoneditOrderGrid";
        private const string MoreOptionMenuName = "barSubItemMoreOption";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";

        private IContainer components;
        private PanelControl headerPanel;
        private PanelControl gridPanel;
        private PanelControl commentSectionPanel;
        private PanelControl footerPanel;
        private PanelControl destinationPanel;
        private SimpleButton loadButton;
        private ExpressGridEditEntity orderGrid;
        private LabelControl orderCountLabel;
        private LabelControl statusLabel;
        private XtraTabControl resultTabControl;
        private XtraTabPage chemistryPage;
        private ExpressGridEditEntity chemistryGrid2;
        private XtraTabPage extraPage;
        private ExpressGridEditEntity microbiologyGrid;
        private XtraTabPage chemistryTabPage;
        private ExpressGridEditEntity chemistryGrid;
        private XtraTabPage fifthPage;
        private ExpressGridEditEntity microbiologyGrid2;
        private AdvancedTextEdit commentTextEdit;
        private LabelControl commentLabel;
        private LabelControl resultLabel;
        private ExpressCommentPanel commentPanel;
        private SimpleButton saveButton;
        private ExpressSingleDestinationPicker destinationPicker;
        private XtraTabPage cytologyPage;
        private ExpressGridEditEntity cytologyGrid;
        private XtraTabPage fourthPage;
        private ExpressGridEditEntity hematologyGrid;

        /// <summary>
        /// Enum-derived keys that serve both as the lookup values in ResolveToxicologyValue and as
        /// fallbacks when the result settings leave the display text null.
        /// </summary>
        private static readonly string ConsistentToxicologyKey = ToxicologyRxVerification.Positive.ValueToString(true);
        private static readonly string InconsistentToxicologyKey = ToxicologyRxVerification.Negative.ValueToString(true);

        #region external parameters

        /// <summary>
        /// Defaults to true; the two id-based factories set it to false in their object
        /// initializers.
        /// </summary>
        private bool applyDefaultFilter = true;

        private List<ResultTATViolationHistoryDTO> tatViolationHistory;

        #endregion
        public static ReportTransmitter CreateFromViolationHistory(List<ResultTATViolationHistoryDTO> viewTATViolationHistory)
        {
            // Several history rows can refer to the same order, so the ids are de-duplicated
            // before filtering, while the full history list is still kept on the form.
            List<int> orderIds = viewTATViolationHistory.Select(x => x.OrderId).Distinct().ToList();

            var resultForm = new ReportTransmitter()
            {
                tatViolationHistory = viewTATViolationHistory,
                applyDefaultFilter = false
            };
            // Runs after the constructor, so the order data source and its id-set filter already
            // exist when the ids are added.
            resultForm.ApplyFilter(orderIds);

            return resultForm;
        }
        public static ReportTransmitter CreateFromIds(IList<int> orderIds)
        {
            var resultForm = new ReportTransmitter()
            {
                applyDefaultFilter = false
            };
            resultForm.ApplyFilter(orderIds);
            return resultForm;
        }
        public static ReportTransmitter CreateFromOrderWindow(int patientId, int departmentId, TimeSpan ageDifference)
        {
            // departmentId is also passed as the third constructor argument, so it is stored in
            // orderLimit; applyDefaultFilter keeps its default of true here.
            var resultForm = new ReportTransmitter(testType: TestType.All, openMarkOrderWhenOpenForm:false, ageDifferenceOrderId: departmentId);
            resultForm.ApplyFilter(patientId, departmentId, ageDifference);
            return resultForm;
        }
        /// <summary>
        /// Append Orders to Grid
        /// </summary>
        /// <param name="orderIds"></param>
        private void ApplyFilter(IList<int> orderIds)
        {
            //check duplicate orderId
            var dontAddThese = orderIds.Except(this.selectedOrderIds).ToList();

            // The ids not yet selected are computed first, and Except yields each one once, so
            // repeated ids add nothing extra: with {1, 2} selected and input [2, 3, 3], only 3 is
            // added. An empty input returns here without changing the set or refreshing the grid.
            if (!orderIds.Any())
                return;

            foreach (var addThis in dontAddThese)
                this.selectedOrderIds.Add(addThis);

            this.RefreshGridView();
        }

        private void ApplyFilter(int patientId, int departmentId, TimeSpan ageDifference)
        {
            // The inquiry service builds the predicate from the patient, department and time
            // window, and it goes to the same data source that InitializeOrderGrid set up with the
            // id-set filter.
            var filter = inquiryService.GetOrderHistoryFilter(patientId, departmentId, ageDifference);
            this.orderDataSource.SetFilter(filter);

            this.RefreshGridView();
        }

        #region constructor
        public ReportTransmitter(TestType testType = TestType.All, bool openMarkOrderWhenOpenForm = false, int? ageDifferenceOrderId = default)
        {
            // Designer controls must exist first, because every Wire and Setup call below attaches
            // to grids created here.
            InitializeComponent();

            #region set variables from initial parameters

            this.testType = testType;
            // The parameter names differ from the fields: openMarkOrderWhenOpenForm is stored as
            // isPreliminary, and ageDifferenceOrderId as orderLimit.
            isPreliminary = openMarkOrderWhenOpenForm;
            orderLimit = ageDifferenceOrderId;
            selectedOrderIds = new HashSet<int>();
            // The provider service is resolved before inquiryService, and both must be set before
            // InitializeOrderGrid, which passes inquiryService to the data source and captures
            // selectedOrderIds in its filter.
            providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
            inquiryService = providerService.Create<InquiryService>();
            filterValueProviders = new Dictionary<string, Func<object[]>>();
            cancellation = new CancellationTokenSource();

            #endregion

            InitializeOrderGrid();
            InitializeOrderLoader();
            RegisterStatusValueProvider();
            WireOrderGrid();
            WireMicrobiologyGrid();
            WireStandardGrid();
            WireToxicologyGrid();
            WirePathologyGrid();
            SetupMicrobiologyGrid();
            SetupFinalResultGrid();
            // Runs last and reads the result settings once, at construction.
            ApplyConsistencySettings();
        }
        #endregion
        #region construct events
        private void RegisterStatusValueProvider()
        {
            // The key is the property name taken from the Status expression, so it matches the
            // FieldName passed to OnFilterFieldValues; the lambda builds a new four-value array on
            // every request.
            filterValueProviders[TypeUtils.GetPropertyName<OrderDTO, OrderStatus>(o => o.Status)] =
               () => new object[] { OrderStatus.None, OrderStatus.Open, OrderStatus.InProgress, OrderStatus.Completed };
        }

        private void OnFilterFieldValues(object sender, FilterFieldEventArgs e)
        {
            // A field with no registered provider leaves e.Values as it was.
            if (filterValueProviders.ContainsKey(e.FieldName))
                e.Values = filterValueProviders[e.FieldName]();
        }

        private void InitializeOrderGrid()
        {
            orderItems = new BindingList<OrderDTO>();
            orderDataSource = new VirtualGridDataSource<OrderDTO>(inquiryService, orderItems);
            orderDataSource.FilterFieldRequested += OnFilterFieldValues;
            orderDataSource.RowsLoaded += OnVirtualRowsLoaded;
            // The lambda captures the form, so it checks the current contents of selectedOrderIds
            // each time it runs, not a copy made here.
            orderDataSource.SetFilter((o) => selectedOrderIds.Contains(o.Id));
        }

        private void InitializeOrderLoader()
        {
            // Orders are loaded in batches of 10 ids and handed to ApplyOrders.
            orderDataManager = new LoadDataManager<IEnumerable<OrderDTO>>(ids => LoadOrders(ids), batchSize: 10, cancellationToken: cancellation.Token);
            orderDataManager.OnProcess += ApplyOrders;

        }
        private void WireOrderGrid()
        {
            // BuildOrderMenu configures the order grid's builder; row selection, reload and print
            // are then routed to this form's handlers.
            OrderSelection = orderGrid.CreateGridBuilder<OrderDTO>(BuildOrderMenu);
            orderGrid.RowSelected += OnRowSelectedAsync;
            orderGrid.Reload += OnRefreshRequested;
            orderGrid.OnPrintClick(PrintSelectedOrders);
            OrderSelection.ClearSelection6();
        }

        private void WireMicrobiologyGrid()
        {
            // Each result grid gets a builder, a caption updater and a print handler. Here
            // microbiologyGrid2 backs QuaternaryResults while its print button runs
            // PrintPrimaryResults, so grid, field and handler names do not line up by position.
            QuaternaryResults = microbiologyGrid2.CreateGridBuilder<OrderResultDTO>(ConfigureOrderGrid);
            microbiologyGrid2.RowSelected += UpdateFifthPageCaption;
            microbiologyGrid2.OnPrintClick(PrintPrimaryResults);
        }

        private void WireToxicologyGrid()
        {
            SecondaryResults = chemistryGrid.CreateGridBuilder<OrderResultDTO>(ConfigureDefaultSort);
            // ResetLayout is called on the new builder right after it is created, before the row
            // and print handlers are attached.
            SecondaryResults.ResetLayout();
            chemistryGrid.RowSelected += UpdateThirdPageCaption;
            chemistryGrid.OnPrintClick(PrintSecondaryResults);
        }

        private void WirePathologyGrid()
        {
            // hematologyGrid backs TertiaryResults; it updates the fourth page caption and prints
            // through PrintTertiaryResults.
            TertiaryResults = hematologyGrid.CreateGridBuilder<OrderResultDTO>(ConfigureGridWithColumns);
            TertiaryResults.ResetLayout();
            hematologyGrid.RowSelected += UpdateFourthPageCaption;
            hematologyGrid.OnPrintClick(PrintTertiaryResults);
        }

        private void ApplyConsistencySettings()
        {
            var systemParameter = SettingsStore.GetResultSetting();
            // A null setting falls back to the key itself, so by default each key resolves to its
            // own text.
            this.consistentToxicology = systemParameter.ConsistentToxicology ?? ConsistentToxicologyKey;
            this.inconsistentToxicology = systemParameter.InconsistentToxicology ?? InconsistentToxicologyKey;
        }
        private String ResolveToxicologyValue(String str)
        {
            // Compares against the fixed keys, not the configured text, so the input must be the
            // raw key; any other value yields an empty string, and a null input throws because
            // Equals is called on it.
            if (str.Equals(ConsistentToxicologyKey))
            {
                return this.consistentToxicology;
            }
            else if (str.Equals(InconsistentToxicologyKey))
            {
                return this.inconsistentToxicology;
            }
            else
            {
                return string.Empty;
            }
        }

        private void WireStandardGrid()
        {
            // chemistryGrid2 backs PrimaryResults with ApplyFilterAndSort, while its print button
            // runs PrintQuaternaryResults and row selection updates the order count caption.
            PrimaryResults = chemistryGrid2.CreateGridBuilder<OrderResultDTO>(ApplyFilterAndSort);
            PrimaryResults.ResetLayout();
            chemistryGrid2.RowSelected += UpdateOrderCountCaption;
            chemistryGrid2.OnPrintClick(PrintQuaternaryResults);
        }
        #endregion
    }
}
