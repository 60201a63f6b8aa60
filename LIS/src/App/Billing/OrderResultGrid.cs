/*
 * Shows a form that lists orders limited to a set of selected order ids, with tabs of result grids
 * beneath it. The constructor gets the inquiry service, builds a virtual order source whose filter
 * reads the selected-id set, and wires the loader, grid events and every result grid. Create2
 * stores a list of call order results and adds their distinct order ids to the selection, which
 * refreshes the grid. Filter-value requests are answered from a dictionary of getters keyed by
 * field name. The call-history button collects call order ids and opens an editor for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.ExpressGridEditEntity.DataSources;
using LIS.Express.Forms.Results;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing;
/// <summary>
/// Grid page listing orders and their results.
/// </summary>
[Area(typeof(ResourceEntry24))]
internal partial class OrderResultGrid : ScannerForm
{
    // View names
    private const string StandardViewName = "Standard";
    private const string SummaryViewName = "Summary";
    private const string ToxicologyViewName = "Toxicology";
    private const string TOXICOLOGY_ALPHA = "Toxicology Alpha";
    private const string MicrobiologyViewName = "Microbiology";
    private const string MICROBIOLOGY_ALPHA = "Microbiology Alpha";
    private const string PathologyViewName = "Pathology";

    // Fields
    private CallOrderMode viewMode;
    private string _selectedTooltip;
    private string _selectedCellTemplate;
    private IGridPresenter<OrderDTO> mainGridLoader;
    private IGridPresenter<OrderResultDTO> pendingResults;
    private IGridPresenter<OrderResultDTO> reviewedResults;
    private IGridPresenter<OrderResultDTO> validatedResults;
    private IGridPresenter<OrderResultDTO> amendedResults;
    private IGridPresenter<OrderResultDTO> releasedResults;
    private IGridPresenter<OrderMicrobiologyResultDTO> microbiologyResults;
    private IGridPresenter<OrderResultDTO> archivedResults;
    private readonly IProviderService providerService; // Service provider property
    private readonly InquiryService inquiryService; // Service instance
    private readonly LockManager callRepository;
    /// <summary>
    /// Maps a grid field name to a function that supplies the values offered when filtering that
    /// field; OnFilterField reads it.
    /// </summary>
    private readonly Dictionary<string, Func<object[]>> columnValueGetters; // Dictionary for filter fields
    /// <summary>
    /// Ids of the orders the grid may show; the source's filter keeps only orders whose Id is in
    /// this set.
    /// </summary>
    private readonly HashSet<int> selectedOrderIds;
    private VirtualGridDataSource<OrderDTO> gridView; // Virtual source for orders
    private BindingList<OrderDTO> orders; // Binding list of orders
    private LoadDataManager<IEnumerable<OrderDTO>> orderLoader; // Load data manager
    private readonly CancellationTokenSource cancellation; // CancellationTokenSource to cancel the Task to load data
    private bool disposed;
    private List<CallOrderResultDTO> callOrderResults; // List of call order results

    // Bar item names
    private const string MinusOrderGridItemName = "barButtonMinusOrderGrid";
    private const string EditOrderGridItemName = "barButtoneditOrderGrid";
    private const string MoreOptionItemName = "barSubItemMoreOption";
    private const string CasesItemName = "barButtonCases";
    private const string CallHistoryItemName = "barButtonCallHistory";
    private const string ViewRuleItemName = "barButtonViewRule";
    private const string MarkAsCalledItemName = "barButtonMarkAsCalledOrdertGrid";
    private const string DocumentsItemName = "barButtonDocuments";
    private const string ResultViewRuleItemName = "barButtonResultViewRule";

    // Designer fields
    private IContainer components;
    private PanelControl panelControl1;
    private PanelControl panelControl2;
    private PanelControl panelControl3;
    private PanelControl panelControl4;
    private PanelControl panelControl5;
    private SimpleButton refreshButton;
    private ExpressGridEditEntity gridEditEntity;
    private LabelControl birthDateLabel;
    private LabelControl separatorLabel;
    private XtraTabControl resultTabs;
    private XtraTabPage generalTabPage;
    private XtraTabPage callOrdersTabPage;
    private ExpressGridEditEntity generalResultsGrid;
    private ExpressGridEditEntity callOrderGrid;
    private XtraTabPage microbiologyTabPage;
    private ExpressGridEditEntity microbiologyGrid;
    private XtraTabPage standardTestsTabPage;
    private ExpressGridEditEntity standardTestsGrid;
    private XtraTabPage pendingResultsTabPage;
    private ExpressGridEditEntity pendingResultsGrid;
    private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit commentEdit;
    private LabelControl genderLabel;
    private LabelControl ageLabel;
    private LIS.Express.Controls.ExpressCommentPanel commentPanel;
    private SimpleButton sendButton;
    private LIS.Express.Controls.ExpressSingleDestinationPicker.ExpressSingleDestinationPicker destinationPicker;
    private XtraTabPage toxicologyTabPage;
    private ExpressGridEditEntity toxicologyGrid;
    private XtraTabPage pathologyTabPage;
    private ExpressGridEditEntity pathologyGrid;

    // Constructor
    public OrderResultGrid(CallOrderMode callOrderMode = CallOrderMode.Inactive)
    {
        // Runs first because the initialization methods below use designer controls such as
        // gridEditEntity.
        InitializeComponents();
        viewMode = callOrderMode;
        // Created before InitializeOrderSource, whose filter lambda refers to this set.
        selectedOrderIds = new HashSet<int>();

        providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
        // Must exist before InitializeOrderSource, which hands it to the virtual data source.
        inquiryService = providerService.Create<InquiryService>();
        
        // Assigned before the grid setup so that filter requests always find a dictionary.
        columnValueGetters = new Dictionary<string, Func<object[]>>();
        
        // Created before InitializeOrderLoader, which passes its token to the loader.
        cancellation = new CancellationTokenSource();

        callRepository = new LockManager();

        InitializeOrderSource();
        InitializeOrderLoader();
        RegisterStatusColumnGetter();
        InitializeGridEvents();
        InitializeOrderGrid();
        InitializeTertiaryResultGrid();
        InitializeCallOrderGrid();
        InitializeOrderResultGrid();
        InitializeSecondaryResultGrid();
        InitializeMicrobiologyGrid();
        InitializeQuaternaryResultGrid();
        LoadToxicologyResults();
    }

    /// <summary>
    /// Static, so the verified and not-verified display texts are computed once for the type from
    /// the enum values and shared by every instance.
    /// </summary>
    private static readonly string RxVerifiedText = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<ToxicologyRxVerification>(ToxicologyRxVerification.Verified, true);
    private static readonly string RxNotVerifiedText = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<ToxicologyRxVerification>(ToxicologyRxVerification.NotVerified, true);
    private string consistentToxicologyText;
    private string inconsistentToxicologyText;

    /// <summary>
    /// Creates the grid for the specified call order results.
    /// </summary>
    /// <param name="callOrderResultDtOs">The call order results whose orders are shown.</param>
    /// <param name="callOrderMode">The call order mode of the grid.</param>
    /// <returns>The grid instance.</returns>
    public static OrderResultGrid Create2(List<CallOrderResultDTO> callOrderResultDtOs, CallOrderMode callOrderMode = CallOrderMode.Inactive)
    {
        // The object initializer assigns callOrderResults only after the constructor body has
        // finished, so the setup calls made in the constructor run before this list is set.
        var orderResultGrid = new OrderResultGrid(callOrderMode)
        {
            callOrderResults = callOrderResultDtOs
        };

        // Several results can share one order; for OrderIds 5, 5 and 7 this gives [5, 7].
        var pagedResultIds = callOrderResultDtOs.Select(x => x.OrderId).Distinct().ToList();
        orderResultGrid.AddSelectedOrderIds(pagedResultIds);
        return orderResultGrid;
    }
    /// <summary>
    /// Adds the provided order ids to the selection and refreshes the grid.
    /// </summary>
    /// <param name="pagedResultIds">The order ids.</param>
    private void AddSelectedOrderIds(IList<int> pagedResultIds)
    {
        // Set difference against the current selection, which also drops duplicates; with {5}
        // selected and [5, 7] passed in, newIds is [7].
        List<int> newIds = pagedResultIds.Except(selectedOrderIds).ToList();
        
        // Only an empty argument returns early; a non-empty argument whose ids are all selected
        // already still reaches RefreshGridView.
        if(!pagedResultIds.Any())
        {
            return;
        }

        foreach (var newId in newIds)
        {
            selectedOrderIds.Add(newId);
        }
        // Refreshes after the set has changed, so the filter built in InitializeOrderSource sees
        // the new ids.
        RefreshGridView();
    }

    private void OnFilterField(object sender, FilterFieldEventArgs e)
    {
        // Fields with no registered getter leave e.Values as the event supplied it.
        if (columnValueGetters.ContainsKey(e.FieldName))
        {
            e.Values = columnValueGetters[e.FieldName]();
        }
    }

    private void InitializeOrderSource()
    {
        orders = new BindingList<OrderDTO>();
        // The grid shows the orders binding list, and the data source fills it from the inquiry
        // service.
        gridView = new VirtualGridDataSource<OrderDTO>(inquiryService, orders);
        gridView.FilterFieldRequested += OnFilterField;
        gridView.RowsLoaded += OnVirtualRowsLoaded;
        // The lambda reads the selectedOrderIds field itself, not a copy, so ids added later are
        // seen wherever the expression is evaluated.
        gridView.SetFilter(new Expression<Func<OrderDTO, bool>>[]
        {
            x => selectedOrderIds.Contains(x.Id)
        });
    }

    private void InitializeOrderLoader()
    {
        // Each load runs LoadOrders for a set of ids, and the loader receives the token of
        // cancellation, so cancelling that source reaches pending loads; ShowOrders handles each
        // processed result.
        orderLoader = new LoadDataManager<IEnumerable<OrderDTO>>(ids => LoadOrders(ids), 10, cancellation.Token);
        orderLoader.OnProcess += ShowOrders;
    }

    private void InitializeGridEvents()
    {
        // Builds the presenter for the main order grid, with BuildMenu as the callback for its
        // menu.
        mainGridLoader = gridEditEntity.CreateGridBuilder<OrderDTO>(BuildMenu);
        // Row selection, reload and print on the main grid are routed to this form's handlers.
        gridEditEntity.RowSelected += OnRowSelectedAsync;
        gridEditEntity.Reload += OnFormLoad;
        gridEditEntity.OnPrintClick(OnGridPrint);
        mainGridLoader.ClearSelection6();
    }

    private void OnCallHistoryClick(object sender, ItemClickEventArgs e)
    {
        // The splash locks the parent form while the call order ids are gathered.
        SplashHelper.ShowSplashForm(ParentForm, true, true, string.Empty, string.Empty, false, false, ParentFormState.Locked);
        List<int> callOrderIds = GetCallOrderIds();
        // With no call order ids there is nothing to edit, so the splash is closed and no editor
        // opens.
        if (!callOrderIds.Any())
        {
            SplashHelper.CloseSplash(true);
            return;
        }

        var callRuleEditor = new CallRuleEditor(callOrderIds);
        // Closed on this path as well, after the editor is built and before it is shown over the
        // parent form.
        SplashHelper.CloseSplash(true);
        callRuleEditor.Show(ParentForm);
    }
}
