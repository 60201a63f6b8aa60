/*
 * Loads patient invoices into an upper grid and shows their charges in a lower grid, for either a
 * single invoice id or a list of order ids capped at 1000. Both loading constructors chain to the
 * parameterless one, which wires each grid's builder, filter list and events and starts a
 * background routine bound to a cancellation token. The list constructor filters the ids, fetches
 * the invoices and sets not-completed ones to automatic scheduling and active job status through
 * the order service. It then fills the grid and passes the not-completed invoices on for
 * processing. An animated loader frame, advanced by OnLoaderTick, is painted into the grid row
 * indicators.
 */
using LIS.Express.Forms.Billing.Enums;
namespace App.Billing
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using System.ComponentModel;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using LIS.Express.Core.ExpressGridEditEntity;
    using MIVITIX.Core.DataTransferObjects.Billing.Enums;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.LIS.Environment;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Helpers;
    using System.Threading.Tasks;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;

    [Area(typeof(LocaleEntry47))]
    internal partial class InvoicePatientForm : ScannerForm
    {
        #region Properties and Fields

        /// <summary>
        /// Combined flag value that holds every billing state in which no billing is expected to
        /// happen.
        /// </summary>
        private readonly BillingStatus noBillingStatus = BillingStatus.Idle | BillingStatus.NotApplicable | BillingStatus.AwaitingCorrection | BillingStatus.Incomplete | BillingStatus.PendingValidation
                                                                      | BillingStatus.Invoiced | BillingStatus.ZeroBilled | BillingStatus.Failed | BillingStatus.WaitingAction;

        private List<int> pendingOrderIds = new List<int>();
        public IList<int> SelectedKeys = new List<int>();

        /// <summary>
        /// Supplies the frames of the loader GIF resource, one per call to GetNextFrame.
        /// </summary>
        private AnimatedGifImageHelper loaderAnimation = new AnimatedGifImageHelper(Resources.ajax_loader);
        public bool isInteractive = true;
        private IContainer components;

        private IGridPresenter<InvoiceClientPatientDTO> invoiceActions;
        private IGridPresenter<ChargeClientPatientDTO> chargeActions;

        /// <summary>
        /// Row predicates for the two grids, kept as fields so a filter can be applied again after
        /// the grid data changes.
        /// </summary>
        private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
        private Func<ChargeClientPatientDTO, bool> chargeFilter;

        private bool isBusy;
        /// <summary>
        /// Current loader frame; it stays null until the first tick, and the indicator painter
        /// skips drawing while it is null.
        /// </summary>
        private Image loaderFrame;

        private LockManager chargeSubscription;
        /// <summary>
        /// The background routine started in the constructor receives this source's token, so this
        /// field is the only handle that can cancel it.
        /// </summary>
        private CancellationTokenSource cancelSource;
        private List<int> selectedInvoiceIds;
        private int? orderId;

        private PanelControl chargesPanel;
        private ExpressGridEditEntity chargeGrid;
        private PanelControl headerPanel2;
        private SimpleButton secondaryButton;
        private LabelControl captionLabel;
        private ExpressGridEditEntity invoiceGrid;
        private SimpleButton confirmButton;
        private System.Windows.Forms.Timer refreshTimer;
        private LabelControl statusLabel;
        private PanelControl headerPanel;
        private PanelControl footerPanel;
        private PanelControl captionPanel;
        private PanelControl gridPanel;
        private PanelControl topGridPanel;
        private PanelControl bottomPanel;

        private const string BarButtonMinusOrderGrid = "barButtonMinusOrderGrid";
        private const string BarButtonEditGridOrder = "barButtoneditGridOrder";
        private const string BarButtonEditPatient = "barButtonEditPatient";
        private const string BarSubItemMoreOptionsOrders = "barSubItemMoreOptionsOrders";
        private const string BarButtonCases = "barButtonCases";
        private const string BarButtonDocuments = "barButtonDocuments";
        private const string BarButtonUpdatePhysicians = "barButtonUpdatePhysicians";
        private const string BarButtonUpdatePatientAddress = "barButtonUpdatePatientAddress";
        private const string BarButtonNoCharges = "barButtonNoCharges";
        private const string BarButtonAdditionalFees = "barButtonadditionalFees";
        private const string BarButtonTravelFees = "barButtonTravelFees";
        private const string BarSubItemEditCharges = "barSubItemEditCharges";
        private const string BarButtonItemEditTests = "barButtonItemEditTests";
        private const string BarButtonItemEditAdditionalFees = "barButtonItemEditAdditionalFees";
        private const string BarButtonItemEditProcedures = "barButtonItemEditProcedures";
        private const string BarButtonItemEditOrganisms = "barButtonItemEditOrganims";
        private const string BarButtonItemEditSensitivity = "barButtonItemEditSensitivity";
        private const string BarButtonRefreshBillingInfo = "barButtonRefreshBillingInfo";
        private const string BarButtonPatientDiagnosis = "barButtonPatientDiagnosis";
        private const string BarButtonOrderDiagnosis = "barButtonOrderDiagnosis";
        private const string BarButtonItemComments = "barButtonItemComments";
        private const string BarButtonRejectionReport = "barButtonRejectionReport";
        private const string BarButtonManualMode = "barButtonManualMode";
        private const string BarButtonAutoMode = "barButtonAutoMode";
        private const string BarButtonItemMinus = "barButtonItemMinus";
        private const string BarButtonItemEdit = "barButtonItemEdit";
        private const string BarButtonMoreOptions = "barButtonMoreOptions";
        private const string BarButtonItemWaiveCharge = "barButtonItemWaiveCharge";
        private const string BarButtonItemPriceList = "barButtonItemPriceList";
        private const string BarButtonBillingRuleApplied = "barButtonBillingRuleApplied";
        private const string CloseCaption = "Close";
        private const string MissingInfoNoticeMessage = "Please note that information will update after missing information on the first grid has been added";

        /// <summary>
        /// Upper bound on the number of ids the list constructor will load; any beyond it are
        /// dropped after the user is told how many.
        /// </summary>
        private const int MaxElementAmount = 1000;

        #endregion

        #region Constructor

        public InvoicePatientForm()
        {
            InitializeComponent();
            InitializeInvoiceGrid();
            InitializeChargeGrid();

            // Both grids are built by the calls above, before the background routine starts, so
            // anything it touches on them already exists.
            chargeSubscription = new LockManager();
            cancelSource = new CancellationTokenSource();
            selectedInvoiceIds = new List<int>();
            RunInBackground(cancelSource.Token);

            Closing += OnFormClosing;
        }

        public InvoicePatientForm(int invoiceId) : this()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            // The service is disposed when the constructor ends, which is safe because the
            // blocking Result below has already finished the fetch.
            using var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();
            // The invoice id is kept in orderId as it is passed in.
            orderId = invoiceId;
            // ToList runs inside the task, so the query is enumerated on a worker thread while
            // Result blocks the UI thread until the list is complete.
            var invoices = Task.Run(() => invoiceService.GetInvoiceByID(invoiceId).ToList()).Result;

            invoiceActions.AddRange(invoices);
            // Rows are deselected after AddRange so the loaded invoice starts unselected.
            invoiceGrid.UnSelectAllRow();

            secondaryButton.Visible = false;
            confirmButton.Text = ResourceStrings.GetString2(98680);
            confirmButton.Enabled = true;

            isBusy = true;
            SplashHelper.CloseSplash(true);
        }

        public InvoicePatientForm(IEnumerable<int> ids, bool hideSecondaryButton = false) : this()
        { 
            //205 Limit records retreve to 1000 in this case(02 001)
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            // Materialized once so the count and Take below do not enumerate the caller's sequence
            // again.
            var idList = ids.ToList();

            // For example, 1250 ids give skipped = 250, the message reports 250, and only the
            // first 1000 ids in their original order are kept.
            if (idList.Count > MaxElementAmount)
            {
                var limit = MaxElementAmount;
                var skipped = idList.Count - limit;

                MessageDialogs.ShowMessage(string.Format(Resources.ElementAmountRestriction1000, skipped), ReviewStage.Approved,
                                MessageBoxButtons.OK, string.Empty, this);

                // Rebinding ids makes FilterOrdersAsync receive the capped list rather than the
                // full one.
                ids = idList.Take(limit).ToList();
            }

            // The async lambda's task is unwrapped by Task.Run, and Result blocks until the
            // filtered order ids are available.
            var orderIds = Task.Run(() => FilterOrdersAsync(ids)).Result;

            // When nothing passes the filter, the form opens with empty grids; select-all is not
            // disabled and the secondary button keeps its default visibility.
            if (!orderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            invoiceGrid.EnableSelectAll(false);

            using var invoiceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();
            var invoices = Task.Run(() => invoiceService.GetInvoicesByOrderIds(orderIds).ToList()).Result;

            secondaryButton.Visible = !hideSecondaryButton;

            // This must finish before AddRange, because it changes BillingMode and JobStatus on
            // the same DTO objects that the grid then shows.
            Task.Run(() => MarkInvoicesAsBilled(ref invoices)).Wait();

            SplashHelper.CloseSplash(true);

            invoiceActions.AddRange(invoices);
            // The missing-type filter is applied after the rows are added, so it runs against the
            // loaded data.
            ApplyMissingTypeFilter();

            // The not-completed test is evaluated again here, after the status updates above, to
            // pick the invoices passed to ProcessInvoices.
            ProcessInvoices(invoices.Where(DelegateCache.Instance.IsJobNotCompleted).ToList());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes the list by ref and changes the DTOs inside it in place, so the caller's invoice
        /// objects carry the new status.
        /// </summary>
        private void MarkInvoicesAsBilled(ref List<InvoiceClientPatientDTO> invoices)
        {
            // Ids come only from invoices the not-completed predicate accepts, and each id is read
            // through GetInvoiceId.
            var orderIds = invoices.Where(DelegateCache.Instance.IsJobNotCompleted).Select(DelegateCache.Instance.GetInvoiceId).ToList();

            // With no qualifying invoice, no service is created and no invoice is changed.
            if (!orderIds.Any())
            {
                return;
            }

            using var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();

            // The billing mode is switched to automatic scheduling first, and the job status is
            // then set to active for the same ids.
            orderService.UpdateBillingSystemStatus(BillingSystemStatus.AutoSchedule, orderIds);
            orderService.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.Active);

            // The in-memory invoices are given the same values, so the grid shows the new state
            // without another fetch.
            foreach (var invoice in invoices)
            {
                invoice.BillingMode = BillingSystemStatus.AutoSchedule;
                // JobStatus is a string, so the enum member's name is stored instead of its
                // numeric value.
                invoice.JobStatus = Enum.GetName(typeof(OrderRequisitionStatus), OrderRequisitionStatus.Active);
            }
        }

        #endregion

        #region Event Subscribers

        private void InitializeInvoiceGrid()
        {
            // The returned presenter is the only way the rest of the form adds rows, counts them
            // and moves focus in this grid.
            invoiceActions = invoiceGrid.CreateGridBuilder<InvoiceClientPatientDTO>(InitializeInvoiceGrid);

            var items = EnumItem.GetEnumItems<MissingTypes>();

            // The missing-type enum items become the grid's filter choices, and the one at index 0
            // starts selected.
            invoiceGrid.SetFilterItems(items, 0);

            invoiceGrid.RowSelected += InvoiceGrid_RowSelected;
            invoiceGrid.ValueChanged += OnMissingTypeChanged;
            invoiceGrid.Reload += OnGridRefresh;
        }

        private void InitializeChargeGrid()
        {
            chargeActions = chargeGrid.CreateGridBuilder<ChargeClientPatientDTO>(InitializeChargeGrid);

            // Each ChargesFilters member becomes an item whose text is the member name and whose
            // value is its integer. The first one, at index 0, is selected below.
            var items = Enum.GetValues(typeof(ChargesFilters))
                                                        .Cast<ChargesFilters>()
                                                        .Select(c => new EnumItem(c.ToString(), (int)c))
                                                        .ToList();

            chargeGrid.SetFilterItems(items, 0);
            chargeGrid.RowSelected += ChargeGrid_RowSelected;
            chargeGrid.ValueChanged += OnChargesFilterChanged;

            chargeGrid.Reload += OnChargeGridReload;
        }

        private void OnLoaderTick(object sender, EventArgs e)
        {
            loaderFrame = loaderAnimation.GetNextFrame();

            // After the frame advances, each row index in turn is passed to SetFocusedRow, from 0
            // up to the last row.
            for (int i = 0; i < invoiceActions.GetRowCount(); i++)
            {
                invoiceActions.SetFocusedRow(i);
            }
        }

        private void DrawRowIndicatorLoader(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var view = sender as GridView;

            // Negative handles are not data rows, and no frame exists before the first tick, so in
            // either case nothing is drawn.
            if (e.RowHandle < 0 || loaderFrame == null)
            {
                return;
            }

            // The painter gets the draw arguments and this form, and EnsureRowLoaded calls its
            // paint method for the row being drawn.
            var painter = new RequisitionIndicatorPainter { indicatorArgs = e, worker = this };
            view.EnsureRowLoaded(e.RowHandle, painter.PaintRequisitionIndicator);
        }

        #endregion
    }
}
