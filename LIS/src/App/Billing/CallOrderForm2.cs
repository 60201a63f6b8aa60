/*
 * Builds a call-order screen that pairs a grid of call orders with a grid of their results, plus a
 * client lookup and a priority selector. The constructor sets up controls and bindings, then
 * creates both grid stores and hands them to a presenter that drives loading. When the presenter
 * reports loaded orders, the form loads results behind a splash screen and uses the permission
 * flags it receives to enable buttons and show or hide grid columns. The print callbacks turn the
 * selected rows of either grid into an id list and open a preview report dialog.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Core.ExpressGridEditEntity;
    using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Shared.Enums;

    [Area(typeof(ResourceEntry24))]
    internal partial class CallOrderForm2 : ScannerForm
    {
        #region Private Fields

        private const string MinusGridOrderButtonName = "barButtonMinusGridOrder";
        private const string EditGridOrderButtonName = "barButtoneditGridOrder";
        private const string InternalCommentOrderButtonName = "barButtonInternalCommentOrder";

        /// <summary>
        /// Created in the constructor from both grid stores; OnOrdersLoaded and the button handlers
        /// call it once it exists.
        /// </summary>
        private CallOrderPresenter presenter;

        /// <summary>
        /// Holds a predicate over Unit rows; no code here assigns it.
        /// </summary>
        private Expression<Func<Unit, bool>> unitFilter;
        /// <summary>
        /// Set by BuildClientFilter to an expression that keeps only active clients with pending
        /// generated calls.
        /// </summary>
        private Expression<Func<Client, bool>> clientFilter;
        private IGridPresenter<CallOrderDTO> callOrderStore;
        private IGridPresenter<CallOrderResultDTO> callOrderResults;

        private IContainer components;
        private PanelControl filterPanel;
        private PanelControl actionPanel;
        private PanelControl gridPanel;
        private PanelControl orderPanel;
        private PanelControl summaryPanel;
        private PanelControl toolbarPanel;
        private PanelControl footerPanel;
        private PanelControl headerPanel;
        private PanelControl resultPanel;
        private PanelControl detailPanel;
        private ExpressGridEditEntity resultGrid;
        private ExpressGridEditEntity callGrid;
        private EntityLookupControl callBindingSource;
        private EntityLookupControl resultBindingSource;
        private CheckedComboBoxEdit priorityCombo;
        private SimpleButton saveButton;
        private SimpleButton exportButton;
        private SimpleButton refreshButton;
        private SimpleButton searchButton;
        private SimpleButton deleteButton;
        private GroupControl summaryGroup;
        private LabelControl commentLabel;
        private LabelControl statusLabel;
        private LabelControl triggeredRuleLabel;
        private LabelControl editableLabel;
        private LabelControl internalCommentLabel;

        #endregion

        #region Public Constructors

        public CallOrderForm2(bool isEdit = false)
        {
            // InitializeComponent must run first, because InitializeBindings and the store
            // factories use the controls it creates.
            InitializeComponent();
            InitializeBindings();
            FormHelpSection = ErrorCode.Code18;

            // Both stores are created before the presenter because its constructor takes them as
            // arguments.
            callOrderStore = CreateCallOrderStore();
            callOrderResults = CreateCallOrderResultStore();
            presenter = new CallOrderPresenter(this, callOrderStore, callOrderResults);

            // The handlers are attached after the presenter exists, so any load started below can
            // reach OnOrdersLoaded.
            presenter.OrdersChanged += this.OnOrdersLoaded;
            presenter.ResultsChanged += this.OnPresenterMessage;

            // These are the default states until OnOrdersLoaded applies the permission flags.
            triggeredRuleLabel.Visible = false;
            refreshButton.Enabled = true;
            searchButton.Enabled = false;
            deleteButton.Enabled = false;
            resultBindingSource.Enabled = false;

            // In edit mode, the load handler runs from inside the constructor with a null sender
            // and empty event args, instead of waiting for a later event.
            if (isEdit)
            {
                OnLoadAsync(null, new EventArgs());
            }
        }

        #endregion Public Constructors

        #region Private Methods

        private IGridPresenter<CallOrderDTO> CreateCallOrderStore()
        {
            // AddToolbarItems is passed as the callback for grid setup, and the returned store
            // becomes callOrderStore.
            var grid = callGrid.LoadGrid<CallOrderDTO>(AddToolbarItems);
            callGrid.ClearRadioButtons();
            callGrid.OnPrintClick(PrintCallOrders);
            callGrid.Reload += OnCallGridReload;

            return grid;
        }

        private void OnMinusGridOrderClick(object sender, ItemClickEventArgs e)
        {
            presenter.AddInternalComment();
        }

        private void OnOrdersLoaded(object sender, RecordPermissions e)
        {
            // The splash locks the parent form while LoadResults runs, and it is closed before the
            // controls are updated.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255323), false, false, ParentFormState.Locked);
            presenter.LoadResults();
            SplashHelper.CloseSplash(true);

            // Each flag drives one control. For example, if SendResultEnabled is false, the export
            // button is disabled and the SendResult column is hidden.
            searchButton.Enabled = e.ViewRuleEnabled;
            deleteButton.Enabled = e.MarkAsCalledEnabled;
            exportButton.Enabled = e.SendResultEnabled;

            callOrderStore.SetColumnsVisibility(e.SendResultEnabled, new[] { "SendResult" });
            callOrderStore.SetColumnsVisibility(e.Editable, new[] { "Edit" });
            callOrderStore.SetColumnsVisibility(e.InternalComments, new[] { "InternalComments" });

            // The triggered-rule label starts hidden and appears only when the loaded orders
            // report a triggered rule.
            triggeredRuleLabel.Visible = e.HasTriggueredRule;
        }

        private void OnPresenterMessage(object sender, ResultDisplaySettings e)
        {
        }

        #endregion Private Methods

        #region Protected Methods

        protected IGridPresenter<CallOrderResultDTO> CreateCallOrderResultStore()
        {
            // BuildCallOrderGrid is the setup callback, and ResetLayout runs after the reload
            // handler is attached.
            var grid = resultGrid.LoadGrid<CallOrderResultDTO>(BuildCallOrderGrid);
            resultGrid.ClearRadioButtons();
            resultGrid.OnPrintClick(PrintCallOrderResults);
            resultGrid.Reload += OnResultGridReloadAsync;
            grid.ResetLayout();

            return grid;
        }

        #endregion Protected Methods

        #region Print

        private void PrintCallOrderResults(Dictionary<string, object> filters)
        {
            // Takes every row that GetRows returns. An empty result returns early, with no splash
            // and no report.
            var selectedRows = callOrderResults.GetRows().ToArray();
            if (!selectedRows.Any())
                return;

            // Result rows are keyed by CallOrderId, while PrintCallOrders uses each order's Id.
            var ids = selectedRows.Select(x => x.CallOrderId).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            var reportForm = ReportFactory.Instance.CreateReport<int>(ids, ReportTypeEnum.Call_Order_Results, ReportFormat.Preview, null, null, filters);
            // The splash covers only report creation and is closed before the modal report dialog
            // opens.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(reportForm, this);
        }

        private void PrintCallOrders(Dictionary<string, object> filters)
        {
            var selectedRows = callOrderStore.GetRows().ToArray();
            if (!selectedRows.Any())
                return;

            var ids = selectedRows.Select(x => x.Id).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            var reportForm = ReportFactory.Instance.CreateReport<int>(ids, ReportTypeEnum.Call_Order_Results, ReportFormat.Preview, null, null, filters);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(reportForm, this);
        }

        private void OnCallGridReload(object sender, EventArgs e)
        {
        }

        #endregion Print

        #region Bindings

        private void InitializeBindings()
        {
            // BuildClientFilter runs first so that clientFilter and the lookup are configured
            // before ApplyClientFilter and FillPriorityCombo run.
            BuildClientFilter();
            ApplyClientFilter();
            FillPriorityCombo();
        }

        private void BuildClientFilter()
        {
            // A client passes only if it is active and at least one of its call rules has a
            // generated call with a null CallTime. An active client whose calls all have a
            // CallTime is excluded.
            clientFilter = x => x.Active && x.CallRules.Any(y => y.GeneratedCalls.Any(z => z.CallTime == null));

            var clientQuery = new ClientQueryClosure { Owner = this };
            // The closure's selector points to its own FilterClients method, and Owner lets it
            // refer back to this form.
            clientQuery.ClientNameSelector = clientQuery.FilterClients;
            callBindingSource.WithCaption(ResourceStrings.GetString2(17756))
                             .WithElementType(typeof(ClientEditForm))
                             .ConfigureLookup<Client, NamedCodeDto>(clientQuery.ConfigureClientLookup)
                             .ConfigureGrid<NamedCodeDto>(CallOrderGridCallbacks.Instance.AddClientNameFilter);
            // Initialize is called after all the fluent configuration calls, so the lookup starts
            // with its caption, element type, lookup and grid settings in place.
            callBindingSource.Initialize();
        }

        #endregion Bindings
    }
}
