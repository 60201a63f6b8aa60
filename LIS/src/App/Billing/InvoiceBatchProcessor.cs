/*
 * Loads a batch of invoice rows into an invoice grid, with a charge grid below it, and starts
 * background refresh work for the form. The constructor shows a splash, builds both grids and
 * binds the rows. It then takes one of two paths. If any rows pass IsInvoiceUnbilled, they are
 * marked through OrderService and the rows that then pass IsChargeUnbilled go to
 * ApplyChargeSelection, which starts a BillingMarkState refresh on a pool thread. Otherwise the
 * checksums are updated and select-all is enabled. The token from cancelSource is passed to the
 * loop started by StartBackgroundWork.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry47))]
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        /// <summary>
        /// Filled once, in InitializeChargeGrid, from GetActiveModifiers.
        /// </summary>
        private List<ModifierDTO> modifiers;
        /// <summary>
        /// Presenter for the invoice grid. It is assigned in InitializeInvoiceGrid, so that method
        /// must run before BindRows or GetVisibleRows is called.
        /// </summary>
        private IGridPresenter<InvoiceClientPatientDTO> fieldAccess;
        private IGridPresenter<ChargeClientPatientDTO> chargeBinding;
        private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
        private Func<ChargeClientPatientDTO, bool> chargeFilter;
        private Image spinnerFrame;
        /// <summary>
        /// Its token is handed to RefreshLoopAsync through StartBackgroundWork.
        /// </summary>
        private CancellationTokenSource cancelSource;
        private List<int> pendingIds;

        private const string MinusOrderGridButtonKey = "barButtonMinusOrderGrid";
        private const string EditGridOrderButtonKey = "barButtoneditGridOrder";
        private const string EditPatientButtonKey = "barButtonEditPatient";
        private const string MoreOptionsOrdersSubItemKey = "barSubItemMoreOptionsOrders";
        private const string CasesButtonKey = "barButtonCases";
        private const string DocumentsButtonKey = "barButtonDocuments";
        private const string UpdatePhysiciansButtonKey = "barButtonUpdatePhysicians";
        private const string UpdatePatientAddressButtonKey = "barButtonUpdatePatientAddress";
        private const string NoChargesButtonKey = "barButtonNoCharges";
        private const string AdditionalFeesButtonKey = "barButtonadditionalFees";
        private const string TravelFeesButtonKey = "barButtonTravelFees";
        private const string EditChargesSubItemKey = "barSubItemEditCharges";
        private const string EditTestsButtonKey = "barButtonItemEditTests";
        private const string EditAdditionalFeesButtonKey = "barButtonItemEditAdditionalFees";
        private const string EditProceduresButtonKey = "barButtonItemEditProcedures";
        private const string EditOrganismsButtonKey = "barButtonItemEditOrganims";
        private const string EditSensitivityButtonKey = "barButtonItemEditSensitivity";
        private const string RefreshBillingInfoButtonKey = "barButtonRefreshBillingInfo";
        private const string PatientDiagnosisButtonKey = "barButtonPatientDiagnosis";
        private const string OrderDiagnosisButtonKey = "barButtonOrderDiagnosis";
        private const string CommentsButtonKey = "barButtonItemComments";
        private const string MinusButtonKey = "barButtonItemMinus";
        private const string EditButtonKey = "barButtonItemEdit";
        private const string MoreOptionsButtonKey = "barButtonMoreOptions";
        private const string WaiveChargeButtonKey = "barButtonItemWaiveCharge";
        private const string PriceListButtonKey = "barButtonItemPriceList";
        private const string BillingRuleAppliedButtonKey = "barButtonBillingRuleApplied";

        private IContainer components;
        private PanelControl orderPanel;
        private ExpressGridEditEntity chargeGrid;
        private PanelControl chargePanel;
        private LabelControl messageLabel;
        private ExpressGridEditEntity invoiceGrid;
        private SimpleButton actionButton;
        private System.Windows.Forms.Timer refreshTimer;
        private LabelControl balanceLabel;
        private PanelControl summaryPanel;
        private PanelControl footerPanel;
        private PanelControl headerPanel;
        private PanelControl contentPanel;
        private PanelControl buttonPanel;
        private PanelControl readOnlyPanel;

        private readonly BillingStatus UnknownBillingStatus = (BillingStatus)127;
        /// <summary>
        /// ApplyChargeSelection appends the requisition ids of each batch it starts, so repeated
        /// calls add to the same list.
        /// </summary>
        private List<int> processedIds = new List<int>();
        /// <summary>
        /// Built from the animated loader resource; OnAnimationTick takes one frame from it on each
        /// tick.
        /// </summary>
        private AnimatedGifImageHelper spinnerHelper = new AnimatedGifImageHelper(LIS.Properties.Resources.ajax_loader);

        public InvoiceBatchProcessor(IList<InvoiceClientPatientDTO> orderItems)
        {
            // The splash is shown before the controls exist and is closed at the end of the
            // constructor, with the parent form locked in between.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            InitializeComponent();

            this.cancelSource = new CancellationTokenSource();
            this.pendingIds = new List<int>();

            // The grids are built before any rows are bound, because BindRows uses fieldAccess,
            // which is set here.
            this.InitializeInvoiceGrid();
            this.InitializeChargeGrid();
            this.invoiceGrid.EnableSelectAll(false);

            this.fieldAccess.BindRows(orderItems);

            // Materialized once, so the two checks below and MarkInvoicesBilled all see the same
            // set of rows.
            List<InvoiceClientPatientDTO> chargesReady = orderItems.Where(IsInvoiceUnbilled).ToList();
            if (chargesReady.Any())
            {
                // MarkInvoicesBilled changes these row objects in place, and they are the same
                // objects bound at 99, so the visible rows reflect the new statuses.
                this.MarkInvoicesBilled(chargesReady);
            }
            else
            {
                this.UpdateChargeChecksums(this.fieldAccess.GetVisibleRows().ToList());

                this.UpdateInvoiceChecksums(this.fieldAccess.GetVisibleRows().ToList());
            }

            if (chargesReady.Any())
            {
                // Visible rows are filtered again after the status change. If none pass,
                // ApplyChargeSelection returns early and select-all stays disabled from 97.
                this.ApplyChargeSelection(this.fieldAccess.GetVisibleRows().Where(IsChargeUnbilled).ToList());
            }
            else
            {
                // Select-all is re-enabled only on the path where no rows needed marking.
                this.invoiceGrid.EnableSelectAll(true);
            }

            // The loop starts before the selection and charge grid are cleared, so it runs while
            // the splash is still open.
            StartBackgroundWork(this.cancelSource.Token);
            this.invoiceGrid.UnSelectAllRow();

            this.chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        public void StartBackgroundWork(CancellationToken cancelToken)
        {
            // The returned task is not kept, so the loop can only be stopped through the token.
            Task.Run(() => this.RefreshLoopAsync(cancelToken));
        }

        #region -- CTOR Helper Methods --

        private void InitializeInvoiceGrid()
        {
            this.fieldAccess = this.invoiceGrid.CreateGridBuilder<InvoiceClientPatientDTO>(BuildInvoiceGrid);

            // One filter entry is made for each MissingTypes value.
            IList<EnumItem> missingTypes = EnumItem.GetEnumItems<MissingTypes>();
            this.invoiceGrid.SetFilterItems(missingTypes, 0);

            this.invoiceGrid.RowSelected += this.OnRowSelected2;
            this.invoiceGrid.ValueChanged += this.OnMissingTypeChanged;
            this.invoiceGrid.SelectionChanged += this.OnInvoiceSelectionChanged;
        }

        private void InitializeChargeGrid()
        {
            this.modifiers = GetActiveModifiers().ToList();

            this.chargeBinding = chargeGrid.CreateGridBuilder<ChargeClientPatientDTO>(BuildChargeGrid);

            IEnumerable<ChargesFilters> status = Enum.GetValues(typeof(ChargesFilters)).Cast<ChargesFilters>();
            // One filter entry is made for each ChargesFilters value, mapped through the shared
            // delegate cache.
            List<EnumItem> chargeFilterItems = status.Select(DelegateCache.Instance.ToChargeFilterOption).ToList();

            this.chargeGrid.SetFilterItems(chargeFilterItems, 0);

            this.chargeGrid.RowSelected += this.OnRowSelected;
            this.chargeGrid.ValueChanged += this.OnChargesFilterChanged;
            this.chargeGrid.ValidationCells += OnValidateCharge;

            chargeGrid.Reload += this.OnChargeGridReload;
        }

        /// <summary>
        /// Stores the next spinner frame, then sets each row as focused in turn, so focus ends on
        /// the last row.
        /// </summary>
        private void OnAnimationTick(object sender, EventArgs e)
        {
            this.spinnerFrame = this.spinnerHelper.GetNextFrame();
            for (int i = 0; i < this.fieldAccess.GetRowCount(); i++)
            {
                this.fieldAccess.SetFocusedRow(i);
            }
        }

        /// <summary>
        /// When the focused column matches the resource field name and the value is zero, the cell
        /// is marked valid. Every other case leaves e.Valid unchanged. The cast requires e.Value to
        /// be a boxed decimal.
        /// </summary>
        private void OnValidateCharge(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if ((sender as GridView).FocusedColumn.FieldName == ResourceStrings.GetString2(283215))
            {
                if ((decimal)e.Value == decimal.Zero)
                {
                    e.Valid = true;
                }
            }
        }

        private void OnRowIndicatorCustomDraw(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            // Negative handles are not data rows. Nothing is drawn until the first spinner frame
            // has been taken.
            if (e.RowHandle < 0 || this.spinnerFrame == null)
            {
                return;
            }

            view.EnsureRowLoaded(e.RowHandle, row => this.DrawStatusIcon(e, row));
        }

        private void OnInvoiceSelectionChanged(object sender, EventArgs e)
        {
            // The balance is recomputed on every selection change in the invoice grid.
            this.UpdateBalance(sender);
        }

        private void MarkInvoicesBilled(IList<InvoiceClientPatientDTO> orderItems)
        {
            // The service is disposed when the using block ends, after both updates and the
            // in-memory changes.
            using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                List<int> ocIds = orderItems.Select(x => x.Id).ToList();
                // The billing system status and then the job status are written for the same id
                // list. For rows 5 and 9, both calls receive [5, 9].
                orderService.UpdateBillingSystemStatus(BillingSystemStatus.TrnItemsChanged, ocIds);
                orderService.UpdateOrderJobStatus(ocIds, OrderRequisitionStatus.Completed);

                foreach (InvoiceClientPatientDTO orderCharge in orderItems)
                {
                    // The DTOs are updated to match what was just written, so the grid shows the
                    // new state without reloading.
                    orderCharge.JobStatus = EnumHelper.ValueToString(OrderRequisitionStatus.Completed, true);
                    orderCharge.BillingMode = BillingSystemStatus.TrnItemsChanged;
                }
            }
        }

        private void ApplyChargeSelection(List<InvoiceClientPatientDTO> orderItems)
        {
            // Returns on an empty list before touching select-all, so the caller's select-all
            // state is kept.
            if (!orderItems.Any())
            {
                return;
            }

            this.invoiceGrid.EnableSelectAll(false);

            var billableCharges = this.FilterInvoices(orderItems);
            // Requisition ids are recorded before the background task starts.
            this.processedIds.AddRange(billableCharges.Select(DelegateCache.Instance.GetInvoiceRequisitionId).ToArray());

            // RefreshInvoices runs on a pool thread using the owner and list carried by
            // BillingMarkState. ContinueWith runs OnReorderCompleted once that task ends, whether
            // it completed or faulted.
            Task.Run(new BillingMarkState { Owner = this, InvoiceList = billableCharges }.RefreshInvoices).ContinueWith(this.OnReorderCompleted);
        }
        #endregion
    }
}
