/*
 * Shows invoices and their charges in two grids, each built through an ExpressGridEditEntity that
 * supplies a presenter, filter items and handlers for row selection, filter value changes and
 * reloads. The constructor needs a fixed order: designer controls first, then both grids, then the
 * LockManager, the Closing handler and an OrderFeedbackListener whose JobFinished event calls
 * ReleaseAndRefreshOrder with the finished job's id. CreateAsync is the async entry point; it
 * hands back a form only after LoadInvoiceAsync has completed. FetchInvoicesAsync runs the invoice
 * lookup on the thread pool, while HasInvoice and RefreshForPatientAsync work by invoice id.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

#endregion

namespace App.Billing
{
    [Area(typeof(LocaleEntry45))]
    internal partial class InvoiceForm2 : ScannerForm
    {
        #region members

        /// <summary>
        /// Presenter returned by invoiceEditEntity.CreateGridBuilder in InitializeInvoiceGrid;
        /// HasInvoice reads its selected rows.
        /// </summary>
        private IGridPresenter<InvoiceClientPatientDTO> invoices;
        /// <summary>
        /// Presenter returned by chargeEditEntity.CreateGridBuilder in InitializeChargeGrid.
        /// </summary>
        private IGridPresenter<ChargeClientPatientDTO> charges;
        private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
        private Func<ChargeClientPatientDTO, bool> chargeFilter;
        private InvoiceFormStatus formStatus;
        /// <summary>
        /// Readonly, so the constructor assigns it once and it is never replaced.
        /// </summary>
        private readonly LockManager clientPatientCache;
        private int? invoiceId;
        private int pendingLoads;
        /// <summary>
        /// Created with this form in the constructor; its JobFinished event is the path into
        /// ReleaseAndRefreshOrder.
        /// </summary>
        private OrderFeedbackListener cacheLease;
        private Task loadTask;

        #endregion

        #region Constants

        private const int MaxRowsPerLoad = 10000;
        private const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const string EditGridOrderButtonName = "barButtoneditGridOrder";
        private const string EditPatientButtonName = "barButtonEditPatient";
        private const string MoreOptionsOrdersItemName = "barSubItemMoreOptionsOrders";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";
        private const string UpdatePhysiciansButtonName = "barButtonUpdatePhysicians";
        private const string UpdatePatientAddressButtonName = "barButtonUpdatePatientAddress";
        private const string NoChargesButtonName = "barButtonNoCharges";
        private const string AdditionalFeesButtonName = "barButtonadditionalFees";
        private const string TravelFeesButtonName = "barButtonTravelFees";
        private const string EditChargesItemName = "barSubItemEditCharges";
        private const string EditTestsButtonName = "barButtonItemEditTests";
        private const string EditAdditionalFeesButtonName = "barButtonItemEditAdditionalFees";
        private const string EditProceduresButtonName = "barButtonItemEditProcedures";
        private const string EditOrganismsButtonName = "barButtonItemEditOrganisms";
        private const string EditSensitivityButtonName = "barButtonItemEditSensitivity";
        private const string RefreshBillingButtonName = "barButtonRefreshBillingInfo";
        private const string PatientDiagnosisButtonName = "barButtonPatientDiagnosis";
        private const string OrderDiagnosisButtonName = "barButtonOrderDiagnosis";
        private const string CommentsButtonName = "barButtonItemComments";
        private const string RejectionReportButtonName = "barButtonRejectionReport";
        private const string ManualModeButtonName = "barButtonManualMode";
        private const string AutoModeButtonName = "barButtonAutoMode";
        private const string RecalculateAutoModeButtonName = "barRecalculateButtonAutoMode";
        private const string TagsItemName = "barItemTags";
        private const string MinusButtonName = "barButtonItemMinus";
        private const string EditButtonName = "barButtonItemEdit";
        private const string MoreOptionsButtonName = "barButtonMoreOptions";
        private const string WaiveChargeButtonName = "barButtonItemWaiveCharge";
        private const string CancelWaiveChargeButtonName = "barButtonItemCancelWaiveCharge";
        private const string PriceListButtonName = "barButtonItemPriceList";
        private const string BillingRuleAppliedButtonName = "barButtonBillingRuleApplied";
        private const string AddPerDiemButtonName = "barButtonAddPerDiem";
        private const string CloseItemName = "Close";

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private PanelControl toolbarPanel;
        private ExpressGridEditEntity chargeEditEntity;
        private PanelControl footerPanel;
        private SimpleButton hideButton;
        private LabelControl messageLabel;
        private SimpleButton reloadButton;
        private LabelControl statusLabel;
        private PanelControl gridPanel;
        private PanelControl chargesPanel;
        private PanelControl invoicesPanel;
        private ExpressGridEditEntity invoiceEditEntity;
        private PanelControl filterPanel;
        private PanelControl summaryPanel;
        private PanelControl actionPanel;
        private LabelControl loadingLabel;
        private ProgressBarControl progressBar;
        /// <summary>
        /// Public and starts as an empty list, so readers see no ids rather than null until
        /// something adds to it or replaces it.
        /// </summary>
        public IList<int> selectedIds = new List<int>();
        /// <summary>
        /// Public flag that starts as true.
        /// </summary>
        public bool autoRefresh = true;

        public InvoiceForm2()
        {
            // Both grid setups below dereference invoiceEditEntity and chargeEditEntity, so they
            // must follow InitializeComponent.
            InitializeComponent();
            InitializeInvoiceGrid();
            InitializeChargeGrid();
            clientPatientCache = new LockManager();
            Closing += HandleClosingAsync;
            cacheLease = new OrderFeedbackListener(this);
            cacheLease.JobFinished += HandleControllerEvent;
        }

        /// <summary>
        /// Async factory: the form is returned only once LoadInvoiceAsync has finished. If loading
        /// throws, the exception reaches the awaiting caller and no form is returned.
        /// </summary>
        public static async Task<InvoiceForm2> CreateAsync(int invoiceId)
        {
            var main = new InvoiceForm2();
            await main.LoadInvoiceAsync(invoiceId);
            return main;
        }

        /// <summary>
        /// Returns the Task.Run task without awaiting it. GetInvoiceById therefore runs on a
        /// thread-pool thread, and the caller's await observes both the result list and any
        /// exception.
        /// </summary>
        private Task<List<InvoiceClientPatientDTO>> FetchInvoicesAsync(int invoiceId)
        {
            var loader = new InvoiceByIdLoader { InvoiceId = invoiceId };
            var task = Task.Run(() => loader.GetInvoiceById());
            return task;
        }

        /// <summary>
        /// Hides hideButton, sets reloadButton's text from resource id 98680 and re-enables the
        /// button so it can be clicked again.
        /// </summary>
        private void ResetReloadButton()
        {
            hideButton.Visible = false;
            reloadButton.Text = ResourceStrings.GetString2(98680);
            reloadButton.Enabled = true;
        }

        #region Implementation of Events

        /// <summary>
        /// Passes only the JobId from the event args to ReleaseAndRefreshOrder.
        /// </summary>
        private void HandleControllerEvent(object sender, JobFinishedEventArgs e)
        {
            ReleaseAndRefreshOrder(e.JobId);
        }

        #endregion

        /// <summary>
        /// Loads the MissingTypes enum as filter items and passes 0 as the second argument, as the
        /// charges grid does. A Reload on this grid goes to OnGridRefreshed, which updates the
        /// summary.
        /// </summary>
        private void InitializeInvoiceGrid()
        {
            invoices = invoiceEditEntity.CreateGridBuilder<InvoiceClientPatientDTO>(BuildInvoiceGrid);
            IList<EnumItem> missingTypes = EnumItem.GetEnumItems<MissingTypes>();
            invoiceEditEntity.SetFilterItems(missingTypes, 0);
            invoiceEditEntity.RowSelected += OnInvoiceSelectionChanged;
            invoiceEditEntity.ValueChanged += OnMissingTypeChanged;
            invoiceEditEntity.Reload += OnGridRefreshed;
        }

        /// <summary>
        /// Creation of main charges grid
        /// </summary>
        private void InitializeChargeGrid()
        {
            // Enum.GetValues gives one item per ChargesFilters value, in ascending order of the
            // values. Each item is built by DelegateCache.Instance.CreateChargesFilterItem before
            // the list is set on the grid.
            charges = chargeEditEntity.CreateGridBuilder<ChargeClientPatientDTO>(BuildChargeGrid);
            var filters = Enum.GetValues(typeof(ChargesFilters)).Cast<ChargesFilters>()
                .Select(DelegateCache.Instance.CreateChargesFilterItem).ToList();
            chargeEditEntity.SetFilterItems(filters, 0);
            chargeEditEntity.RowSelected += OnChargeRowSelected;
            chargeEditEntity.ValueChanged += OnChargesFilterChanged;
            chargeEditEntity.Reload += OnChargesReloadAsync;
        }

        /// <summary>
        /// The event args are wrapped in a RowDrawState so that the PaintStatusIcon callback can
        /// reach them once EnsureRowLoaded runs it for that row handle. The handler expects sender
        /// to be a GridView.
        /// </summary>
        private void OnRowIndicatorCustomDraw(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var state = new RowDrawState { RowIndicatorArgs = e };
            var view = sender as GridView;
            view.EnsureRowLoaded(state.RowIndicatorArgs.RowHandle, state.PaintStatusIcon);
        }

        /// <summary>
        /// The sender, which is the grid that reloaded, is passed on so that UpdateSummary works
        /// from that grid.
        /// </summary>
        private void OnGridRefreshed(object sender, EventArgs e)
        {
            UpdateSummary(sender);
        }

        /// <summary>
        /// True if any selected invoice row matches the id. For example, id 42 with selected rows 7
        /// and 42 gives true, and an empty selection gives false.
        /// </summary>
        private bool HasInvoice(int invoiceId)
        {
            var matcher = new InvoiceIdMatcher { InvoiceId = invoiceId };
            return invoices.GetSelectedRows3().Any(matcher.MatchesInvoiceId);
        }

        /// <summary>
        /// Wraps a single id in a one-element array, so 42 becomes [42]. The task is returned
        /// without awaiting, and the caller observes its completion and any failure.
        /// </summary>
        private Task RefreshForPatientAsync(int invoiceId)
        {
            return LoadClientPatientInvoicesIdsAsync(new[] { invoiceId });
        }
    }
}
