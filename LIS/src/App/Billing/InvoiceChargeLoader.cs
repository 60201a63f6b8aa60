/*
 * Drives a billing form that loads invoice-client rows for a set of orders or for one invoice and
 * shows their charges in a second grid. Each constructor chains to the parameterless one, which
 * builds both grid presenters, wires their events and starts a background charge refresh tied to
 * closeCancellation. Data then goes from InvoiceClientService into invoiceClientPatients, and the
 * qualifying rows are handed to OnInvoicesSelected. loadCancellation is shared by every load path:
 * each new load cancels the previous token before starting. MarkBillingSent writes billing mode
 * and job status back through OrderService and mirrors the change on the DTOs.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry45))]
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        #region Private members

        #region Patients Area
        /*---------Patient Area List Form is Based On---------------------------*/
        private IGridPresenter<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> invoiceClientPatients;
        #endregion Patients Area

        #region Charges Area
        /*----Charges Area Area List Form is Based On--------------*/
        private IGridPresenter<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO> chargeFilters;
        #endregion Charges Area

        #region InvoiceClient Loading Process
        /// <summary>
        /// Row predicates for the two grids; neither is assigned or read in the methods here.
        /// </summary>
        private System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, bool> invoiceFilter;
        private System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, bool> chargeFilter;
        /// <summary>
        /// Frame source for the row-indicator spinner, built from the ajax_loader resource;
        /// AdvanceLoadingFrame pulls one frame from it per call.
        /// </summary>
        private readonly LIS.Express.Helpers.AnimatedGifImageHelper loadingAnimation = new LIS.Express.Helpers.AnimatedGifImageHelper(Resources.ajax_loader);
        /// <summary>
        /// Set to true only by the invoice constructor; being readonly, it cannot change after
        /// construction.
        /// </summary>
        private readonly bool isReadOnly;
        /// <summary>
        /// Current spinner frame painted by DrawRowIndicator; it stays null, so nothing is drawn,
        /// until AdvanceLoadingFrame first runs.
        /// </summary>
        private System.Drawing.Image loadingFrame;
        private readonly LockManager changeTracker;
        /// <summary>
        /// Contains orders for search operation requested
        /// </summary>
        public IList<int> ChargeIds = new List<int>();
        /// <summary>
        /// Cancellation token of Billing Thread job
        /// To kill thread if form is closing
        /// </summary>
        private System.Threading.CancellationTokenSource closeCancellation;
        /// <summary>
        /// Cancellation token of patientload
        /// To kill thread if form is closing or there is a request to fetch another data
        /// </summary>
        private System.Threading.CancellationTokenSource loadCancellation;
        /// <summary>
        /// save the order numbers for billing jobs
        /// </summary>
        private List<int> selectedIds;
        /// <summary>
        /// Holds the id passed to the invoice constructor and stays null otherwise, which turns
        /// ChargeGridReloaded into a no-op for forms opened by order ids.
        /// </summary>
        private int? orderId;
        /// <summary>
        /// if user click more than 1000 elements
        /// we will restrict by taking first 1000
        /// </summary>
        private const int MaxSelectableItems = 1000;
        /// <summary>
        /// Cleared on every reload in ChargeGridReloaded before fresh rows are added.
        /// </summary>
        private List<int> expandedIds = new List<int>();
        public bool AutoRefreshEnabled = true;
        #endregion InvoiceClient Loading Process
        #region popup menu items
        /// <summary>
        /// Item names of the popup menus, kept as constants so code can find each bar item by its
        /// string name.
        /// </summary>
        const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        const string EditGridOrderButtonName = "barButtoneditGridOrder";
        const string EditPatientButtonName = "barButtonEditPatient";
        const string MoreOptionsOrdersMenuName = "barSubItemMoreOptionsOrders";
        const string CasesButtonName = "barButtonCases";
        const string DocumentsButtonName = "barButtonDocuments";
        const string UpdatePhysiciansButtonName = "barButtonUpdatePhysicians";
        const string UpdatePatientAddressButtonName = "barButtonUpdatePatientAddress";
        const string NoChargesButtonName = "barButtonNoCharges";
        const string AdditionalFeesButtonName = "barButtonadditionalFees";
        const string TravelFeesButtonName = "barButtonTravelFees";
        const string EditChargesMenuName = "barSubItemEditCharges";
        const string EditTestsButtonName = "barButtonItemEditTests";
        const string EditAdditionalFeesButtonName = "barButtonItemEditAdditionalFees";
        const string EditProceduresButtonName = "barButtonItemEditProcedures";
        const string EditOrganismsButtonName = "barButtonItemEditOrganisms";
        const string EditSensitivityButtonName = "barButtonItemEditSensitivity";
        const string RefreshBillingInfoButtonName = "barButtonRefreshBillingInfo";
        const string PatientDiagnosisButtonName = "barButtonPatientDiagnosis";
        const string OrderDiagnosisButtonName = "barButtonOrderDiagnosis";
        const string CommentsButtonName = "barButtonItemComments";
        const string RejectionReportButtonName = "barButtonRejectionReport";
        const string ManualModeButtonName = "barButtonManualMode";
        const string AutoModeButtonName = "barButtonAutoMode";
        const string MinusButtonName = "barButtonItemMinus";
        const string EditButtonName = "barButtonItemEdit";
        const string MoreOptionsButtonName = "barButtonMoreOptions";
        const string WaiveChargeButtonName = "barButtonItemWaiveCharge";
        const string PriceListButtonName = "barButtonItemPriceList";
        const string BillingRuleAppliedButtonName = "barButtonBillingRuleApplied";
        const string AddPerDiemButtonName = "barButtonAddPerDiem";
        const string CloseButtonName = "Close";
        #endregion
        #region Designer controls
        /// <summary>
        /// Designer-owned container that holds components such as refreshTimer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PanelControl topButtonPanel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity invoiceGrid;
        private PanelControl filterPanel;
        private SimpleButton cancelLoadButton;
        private LabelControl amountTotalLabel;
        private SimpleButton saveButton;
        private System.Windows.Forms.Timer refreshTimer;
        private LabelControl countSummaryLabel;
        private PanelControl farRightPanel;
        private PanelControl rightPanel;
        private PanelControl bottomPanel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity chargeGrid;
        private PanelControl chargePanel;
        private PanelControl footerPanel;
        private PanelControl headerPanel;
        #endregion Designer controls
        #endregion Private members
        /// <summary>
        /// The order matters: the controls must exist before the grid builders bind to them, and
        /// closeCancellation must be created before its Token is handed to RefreshChargesAsync.
        /// </summary>
        public InvoiceChargeLoader()
        {
            InitializeComponent();
            BindInvoiceGrid();
            BindChargeGrid();
            changeTracker = new LockManager();
            closeCancellation = new CancellationTokenSource();
            selectedIds = new List<int>();
            RefreshChargesAsync(closeCancellation.Token);
            Closing += new System.ComponentModel.CancelEventHandler(OnClosingAsync);
        }
        /// <summary>
        /// Chains to this() so the grids, closeCancellation and the charge refresh are set up
        /// before the invoice is fetched.
        /// </summary>
        public InvoiceChargeLoader(int invoiceId) : this()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();
            // Stored so that a later Reload of invoiceGrid can fetch this same invoice again in
            // ChargeGridReloaded.
            this.orderId = invoiceId;//for later use
            // Created before ReorderChargesAsync so that a later reload can cancel this load
            // through the shared field.
            loadCancellation = new CancellationTokenSource();
            // Result blocks the UI thread until the fetch finishes, and the splash shown above
            // stays up for that time.
            var patients = Task.Run(() => service.GetInvoiceByID(invoiceId).ToList()).Result;
            invoiceClientPatients.BindRows(patients);
            //reset everything on top
            chargeGrid.UnSelectAllRow();
            cancelLoadButton.Visible = false;
            saveButton.Text = ResourceStrings.GetString2(98680);
            saveButton.Enabled = true;
            // A readonly field may still be assigned here because this is a constructor.
            isReadOnly = true;
            // Called without await, so the splash closes while the reorder may still be running.
            ReorderChargesAsync(loadCancellation.Token);
            SplashHelper.CloseSplash(true);
        }
        // Idea is to get orders, then fill it into orders grid, 
        //then get charges and fill charges grid based on selected order from filled orders grid
        public InvoiceChargeLoader(IEnumerable<int> requestedOrderIds, bool hideCancelButton = false) : this()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            // The ids are copied to a list so they are enumerated only once and can be counted and
            // trimmed.
            var orderIds = requestedOrderIds.ToList();
            // Example: 1250 ids gives remainingCount 250, the message reports 250, and only the
            // first 1000 ids are kept.
            if (orderIds.Count > MaxSelectableItems)
            {
                var actualCount = MaxSelectableItems;
                var remainingCount = orderIds.Count - actualCount;
                var result = MessageDialogs.ShowMessage(string.Format(Resources.ElementAmountRestriction1000, remainingCount), ReviewStage.Approved, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                orderIds = orderIds.Take(actualCount).ToList();
            }

            // With no order there is nothing to load. The splash is closed here because the
            // normal close further down is never reached, and the form stays with empty grids.
            if (!orderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // Select-all on chargeGrid is turned off before any rows are bound for the order-id
            // load.
            chargeGrid.EnableSelectAll(false);

            // The service is disposed when the constructor ends, so it has to serve both the fetch
            // and RefreshFilteredInvoices before that.
            using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();
            var patients = Task.Run(() => service.GetInvoicesByOrderIds(orderIds).ToList()).Result;
            // The caller can hide the cancel button; by default it is shown.
            cancelLoadButton.Visible = !hideCancelButton;
            // The invoices are filled with their charges. Wait blocks until loading finishes so the
            // grid refresh below sees the loaded data.
            Task.Run(() => RefreshFilteredInvoices(service, patients)).Wait();

            SplashHelper.CloseSplash(true);
            // Rows are bound only after the splash is closed and the invoices are filled.
            invoiceClientPatients.BindRows(patients);
            RefreshInvoiceGrid();

            //show orders after operation
            OnInvoicesSelected(
                patients.Where(m =>
                        (m.BillingMode == BillingSystemStatus.Manual
                         || m.BillingMode == BillingSystemStatus.Automatic) &&
                        (m.JobStatus == OrderRequisitionStatus.Pending.ToString()
                         || m.JobStatus ==
                         OrderRequisitionStatus.Sent.ToString()))
                    .ToList()
            );
        }
        //to bind columns in grids
        private void BindInvoiceGrid()
        {
            // The invoice-client presenter is built on chargeGrid, so that grid's RowSelected,
            // ValueChanged and DataChanged events drive invoice handling.
            invoiceClientPatients = chargeGrid.CreateGridBuilder<InvoiceClientPatientDTO>(ConfigureInvoiceGrid);
            // The filter choices come from the MissingTypes enum values.
            var createdUpdatedOptions = EnumItem.GetEnumItems<MissingTypes>();
            chargeGrid.SetFilterItems(createdUpdatedOptions, 0);

            chargeGrid.RowSelected += FillBillingGrid;
            chargeGrid.ValueChanged += OnMissingTypeChanged;
            chargeGrid.DataChanged += OnGridChanged;
        }
        private void BindChargeGrid()
        {
            // The charge presenter is built on invoiceGrid, so that grid's events drive the charge
            // handling.
            chargeFilters = invoiceGrid.CreateGridBuilder<ChargeClientPatientDTO>(ConfigureChargeGrid);
            // One EnumItem is made for each ChargesFilters value and given to the grid as its
            // filter choices.
            var createdUpdatedOptions = Enum.GetValues(typeof(ChargesFilters)).Cast<ChargesFilters>().Select(t => new EnumItem(t)).ToList();
            invoiceGrid.SetFilterItems(createdUpdatedOptions, 0);

            invoiceGrid.RowSelected += OnGridRowSelected;
            invoiceGrid.ValueChanged += OnChargesFilterChanged;
            invoiceGrid.Reload += ChargeGridReloaded;
        }
        /// <summary>
        /// async void because it is an event handler, so an exception thrown after the await is not
        /// returned to the code that raised Reload.
        /// </summary>
        private async void ChargeGridReloaded(object sender, EventArgs e)
        {
            //to load changes due to add and remove job #1286
            if (orderId == null)
            {
                return;
            }
            // Cancels any load still running before a new one starts, so only the newest reload
            // keeps a live token.
            loadCancellation?.Cancel();
            loadCancellation = new CancellationTokenSource();
            using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();
            // The token only stops the task from starting if it is already cancelled; once
            // GetInvoiceByID is running it completes.
            List<InvoiceClientPatientDTO> patientsinvoice = await Task.Run(() => service.GetInvoiceByID(orderId.Value).ToList(), loadCancellation.Token);
            //cancel processing files
            expandedIds.Clear();
            // The fetched rows are passed to AddRange on the presenter, not to BindRows as the
            // constructors do.
            invoiceClientPatients.AddRange(patientsinvoice);
            ReorderChargesAsync(loadCancellation.Token);
        }

        private void MarkBillingSent(ref List<InvoiceClientPatientDTO> patients)
        {
            // Collects the order ids whose mode is Manual, Scheduled or Automatic and whose job
            // status string is Pending or Sent.
            var joborderids = patients.Where(y => (y.BillingMode == BillingSystemStatus.Manual
                                                    || y.BillingMode == BillingSystemStatus.Scheduled
                                                    || y.BillingMode == BillingSystemStatus.Automatic) &&
                                                    (y.JobStatus == OrderRequisitionStatus.Pending.ToString()
                                                    || y.JobStatus == OrderRequisitionStatus.Sent.ToString()))
                                                   .Select(y => y.OrderId).ToList();

            // If nothing qualifies it returns before creating OrderService, and no DTO is changed.
            if (!joborderids.Any())
            {
                return;
            }
            using var serviceOrder = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            // uncheck auto mode and update status according to spes jobStatus
            serviceOrder.UpdateBillingSystemStatus(BillingSystemStatus.Manual, joborderids);
            serviceOrder.UpdateOrderJobStatus(joborderids, OrderRequisitionStatus.Sent);

            // The loop sets Manual and Sent on each DTO in patients, so the grid shows the new
            // values without another fetch.
            foreach (InvoiceClientPatientDTO orderdto in patients)
            {
                orderdto.BillingMode = BillingSystemStatus.Manual;
                orderdto.JobStatus = Enum.GetName(typeof(OrderRequisitionStatus), OrderRequisitionStatus.Sent);
            }
        }
        /// <summary>
        /// Takes the next spinner frame, then sets focus on each row in turn, so focus ends on the
        /// last row; with zero rows only the frame moves on.
        /// </summary>
        private void AdvanceLoadingFrame(object sender, EventArgs e)
        {
            this.loadingFrame = loadingAnimation.GetNextFrame();
            for (int i = 0; i < invoiceClientPatients.GetRowCount(); i++)
            {
                invoiceClientPatients.SetFocusedRow(i);
            }
        }
        private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            // Negative row handles, which DevExpress uses for group and special rows, get no
            // image, and nothing is drawn before the first frame exists.
            if (e.RowHandle < 0 || loadingFrame == null)
                return;

            // The image is drawn in the callback that runs once the row is loaded.
            view.EnsureRowLoaded(e.RowHandle, result => e.DrawIndicatorImage(loadingFrame, e.Bounds));
        }
        /// <summary>
        /// Nothing is awaited, so despite being async this only updates the count label, running
        /// synchronously.
        /// </summary>
        private async void RefreshInvoicesAsync(object sender, EventArgs e)
        {
            UpdateCountLabel(sender);
        }
        /// <summary>
        /// Raised by DataChanged on chargeGrid, so the count label follows every data change in
        /// that grid.
        /// </summary>
        private void OnGridChanged(object sender, EventArgs e)
        {
            UpdateCountLabel(sender);
        }
    }
}
