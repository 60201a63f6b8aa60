/*
 * A billing form shows invoices in one grid and their charges in a second grid. The main
 * constructor builds both grids and starts a background loop that runs until the form closes. The
 * two alternate constructors then fill the form with invoices, looked up either by invoice id or
 * by order id, while a splash screen locks the parent. When a charge cell is edited, the value
 * must be positive unless the patient is responsible for the charge, and the edited amount times
 * the quantity is written into the price column. Selected invoices have their jobs queued on the
 * thread pool.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using LIS.Express.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry38))]
    internal partial class InvoiceBatchForm : ScannerForm
    {
        #region "Constants"
        const string PriceColumnName = "Price";
        const string CloseColumnName = "Close";
        const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        const string EditGridOrderButtonName = "barButtoneditGridOrder";
        const string EditPatientButtonName = "barButtonEditPatient";
        const string MoreOptionsOrdersSubItemName = "barSubItemMoreOptionsOrders";
        const string CasesButtonName = "barButtonCases";
        const string DocumentsButtonName = "barButtonDocuments";
        const string UpdatePhysiciansButtonName = "barButtonUpdatePhysicians";
        const string UpdatePatientAddressButtonName = "barButtonUpdatePatientAddress";
        const string NoChargesButtonName = "barButtonNoCharges";
        const string AdditionalFeesButtonName = "barButtonadditionalFees";
        const string TravelFeesButtonName = "barButtonTravelFees";
        const string EditChargesSubItemName = "barSubItemEditCharges";
        const string EditTestsButtonName = "barButtonItemEditTests";
        const string EditAdditionalFeesButtonName = "barButtonItemEditAdditionalFees";
        const string EditProceduresButtonName = "barButtonItemEditProcedures";
        const string EditOrganismsButtonName = "barButtonItemEditOrganims";
        const string EditSensitivityButtonName = "barButtonItemEditSensitivity";
        const string RefreshBillingInfoButtonName = "barButtonRefreshBillingInfo";
        const string PatientDiagnosesButtonName = "barButtonPatientDiagnoses";
        const string OrderDiagnosisButtonName = "barButtonOrderDiagnosis";
        const string CommentsButtonName = "barButtonItemComments";
        const string RejectionReportButtonName = "barButtonRejectionReport";
        private const string ManualModeButtonName = "barButtonManualMode";
        private const string AutoModeButtonName = "barButtonAutoMode";
        const string PatientResponsibilityButtonName = "barButtonPatientResp";
        const string MinusButtonName = "barButtonItemMinus";
        const string EditButtonName = "barButtonItemEdit";
        const string MoreOptionsButtonName = "barButtonMoreOptions";
        const string WaiveChargeButtonName = "barButtonItemWaiveCharge";
        const string PriceListButtonName = "barButtonItemPriceList";
        const string BillingRuleAppliedButtonName = "barButtonBillingRuleApplied";
        #endregion

        #region Variables

        /// <summary>
        /// Builders returned by CreateGridBuilder for invoiceGrid and chargeGrid; OnAnimationTick
        /// also uses invoiceList to count and focus invoice rows.
        /// </summary>
        private IGridPresenter<InvoiceClientPatientDTO> invoiceList;
        private IGridPresenter<ChargeClientPatientDTO> chargeList;

        private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
        private Func<ChargeClientPatientDTO, bool> chargeFilter;
        private bool isEditAllowed;

        /// <summary>
        /// Null until the first OnAnimationTick; while it is null, DrawRowIndicator draws only the
        /// default indicator.
        /// </summary>
        private Image currentLoadingFrame;
        private LockManager billingSession;

        /// <summary>
        /// One source per form: StartLoadingAsync receives its token and OnFormClosingAsync cancels
        /// it.
        /// </summary>
        private CancellationTokenSource cancellationSource;

        private IContainer components;
        private PanelControl topPanel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity chargeGrid;
        private PanelControl bottomPanel;
        private SimpleButton actionButton;
        private LabelControl totalLabel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity invoiceGrid;
        private SimpleButton actionButton2;
        private System.Windows.Forms.Timer refreshTimer;
        private LabelControl balanceLabel;
        private PanelControl summaryPanel;
        private PanelControl filterPanel;
        private PanelControl headerPanel;
        private PanelControl footerPanel;
        private PanelControl toolbarPanel;
        private PanelControl mainPanel;

        private readonly BillingStatus allBillingStatuses = BillingStatus.Finalized;
        /// <summary>
        /// Ids are appended by UpdateSelectedInvoices, so an id passed twice appears twice in the
        /// list.
        /// </summary>
        private List<int> selectedIds = new List<int>();

        private readonly AnimatedGifImageHelper loadingAnimation = new AnimatedGifImageHelper(Resources.ajax_loader);

        #endregion

        #region Constructors

        public InvoiceBatchForm()
        {
            InitializeComponent();
            InitializeInvoiceGrid();
            InitializeChargeGrid();
            billingSession = new LockManager();
            // The source must exist before StartLoadingAsync takes its token, and the Closing
            // handler cancels this same instance.
            cancellationSource = new CancellationTokenSource();
            StartLoadingAsync(cancellationSource.Token);
            this.Closing += OnFormClosingAsync;
        }

        #region Alt constructors

        public InvoiceBatchForm(IEnumerable<int> ids)
            : this()
        {
            // AppendInvoices runs synchronously on this thread, so the splash stays up and the
            // parent stays locked until every invoice has been appended.
            SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);
        
            AppendInvoices(ids);

            SplashHelper.CloseSplash(true);

        }

        public InvoiceBatchForm(IEnumerable<int> ids, bool isVisibleTimeLine)
            : this()
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, true, ParentFormState.Locked);

            AppendInvoicesForOrders(ids);

            SplashHelper.CloseSplash(true);

            // After the orders are loaded, no row is selected and only actionButton2 is visible;
            // with isVisibleTimeLine false, that button keeps its text but is disabled and editing
            // is not allowed.
            invoiceGrid.UnSelectAllRow();
            actionButton.Visible = false;
            actionButton2.Text = isVisibleTimeLine ? Resources.SelectPaymentMethod : actionButton2.Text;
            actionButton2.Enabled = isVisibleTimeLine;
            isEditAllowed = isVisibleTimeLine;
        }


        #endregion

        #endregion

        #region "Method"

        /// <summary>
        /// Cancelling signals the loop in StartLoadingAsync; exceptions are caught, and e.Cancel is
        /// left untouched, so the form closes either way.
        /// </summary>
        private void OnFormClosingAsync(object sender, CancelEventArgs e)
        {
            try
            {
                cancellationSource.Cancel();
            }
            catch (OperationCanceledException ex)
            {
            }
            catch (Exception exeception)
            {
            }
        }

        /// <summary>
        /// Returns at once, and the loop runs on a thread-pool thread.
        /// </summary>
        public void StartLoadingAsync(CancellationToken cancellationToken)
        {
            var refresh = Task.Run(async () =>
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    // The delay is not given the token, so after cancellation the loop exits only
                    // at its next check, up to 60 seconds later.
                    await Task.Delay(60000);
                }
            });
        }

        private void InitializeInvoiceGrid()
        {
            this.invoiceList = invoiceGrid.CreateGridBuilder<InvoiceClientPatientDTO>(ConfigureInvoiceGrid);
            // The filter list holds one item for each MissingTypes value.
            IList<EnumItem> missingsCheckTypes = EnumItem.GetEnumItems<MissingTypes>();
            invoiceGrid.SetFilterItems(missingsCheckTypes, 0);
            invoiceGrid.RowSelected += OnGridRowSelected;
            invoiceGrid.ValueChanged += OnMissingTypeChanged;
            invoiceGrid.Reload += OnRefreshRequested;
        }

        private void InitializeChargeGrid()
        {
            this.chargeList = chargeGrid.CreateGridBuilder<ChargeClientPatientDTO>(ConfigureChargeGrid);

            IEnumerable<ChargesFilters> chargesFiltersType = Enum.GetValues(typeof(ChargesFilters)).Cast<ChargesFilters>();
            // Each ChargesFilters member becomes an item whose caption is its own member name.
            List<EnumItem> missingsCheckTypesBilling = chargesFiltersType.Select(t => new EnumItem(t.ToString(), t)).ToList();

            chargeGrid.SetFilterItems(missingsCheckTypesBilling, 0);
            chargeGrid.RowSelected += OnRowSelected;
            chargeGrid.ValueChanged += OnChargesFilterChanged;
            chargeGrid.Reload += (sender, e) => ReloadCharges();
        }


        /// <summary>
        /// Returns a QueryOptions that is left untouched when the cell is accepted; for a listed
        /// field, a value of 0 or -5 sets IsEnabled to false with the positive-number message,
        /// while 12.50 passes.
        /// </summary>
        private QueryOptions ValidateChargeCell(object sender, int rowHandle, string fieldName, object fieldValue)
        {
            // The resource holds the editable field names separated by '|'; a field not in it is
            // accepted unchecked.
            string[] numbers = Resources.GridNameEditInvoice.Split('|');

            var validationResult = new QueryOptions();
            if (!numbers.Contains(fieldName)) return validationResult;
            var charge = (ChargeClientPatientDTO)((GridView)sender).GetRow(rowHandle);

            // Charges whose parent is patient responsibility accept any value, including zero or
            // negative.
            if (charge.Parent.PatientResponsability) return validationResult;

            var isValid = true;
            if (numbers.Contains(fieldName))
            {
                // The value is unboxed as decimal, so the cell must hold a boxed decimal.
                isValid = (decimal)fieldValue > 0;
            }

            if (isValid) return validationResult;
            validationResult.IsEnabled = false;
            validationResult.SearchText = Resources.ValidateNumberPositive;
            return validationResult;
        }

        private void OnChargeCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var lines = Resources.GridNameEditInvoice.Split('|');

            var view = (GridView)sender;

            // Only the editable fields listed in the resource trigger a recompute; edits to other
            // columns leave the price unchanged.
            if (lines.Contains(e.Column.FieldName))
            {
                // This reads the value of the edited field's column.
                var preciousValue = (decimal)view.GetRowCellValue(e.RowHandle, e.Column);

                // Quantity is read as an int; for example, an edited value of 12.50 with quantity
                // 3 writes 37.50 into the price column.
                var quantity = (int)view.GetRowCellValue(e.RowHandle, view.Columns["Quantity"]);
                var totalCharge = preciousValue * quantity;

                view.SetRowCellValue(e.RowHandle, Resources.gcPrice, totalCharge);
                // The total label is refreshed after the price cell is written, so it includes the
                // new amount.
                UpdateTotalLabel(sender);
            }
        }

        private void OnAnimationTick(object sender, EventArgs e)
        {
            currentLoadingFrame = loadingAnimation.GetNextFrame();
            // Each invoice row is focused in turn, which leaves the last row focused; with no
            // rows, the focus does not change.
            for (var i = 0; i < invoiceList.GetRowCount(); i++)
            {
                invoiceList.SetFocusedRow(i);
            }
        }
        private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var gridView = sender as GridView;

            // Negative handles are not data rows, so they keep the default indicator and get no
            // loading frame.
            if (e.RowHandle < 0 || currentLoadingFrame == null) return;
            gridView.EnsureRowLoaded(e.RowHandle, delegate
            {
                // The default indicator is painted first and the frame drawn on top of it, 4
                // pixels in from the corner.
                e.Painter.DrawObject(e.Info);
                var r = currentLoadingFrame;
                // Each paint makes a new 25×25 bitmap from the current frame.
                r = new System.Drawing.Bitmap(r, 25, 25);
                e.Graphics.DrawImage(r, e.Bounds.X + 4, e.Bounds.Y + 4);
            });
        }

        private void UpdateSelectedInvoices(List<InvoiceClientPatientDTO> invoices)
        {
            // Ids are added before the jobs start, so selectedIds already holds them while
            // QueueOrderJobs runs.
            selectedIds.AddRange(invoices.Select(r => r.Id).ToArray());

            // The billing jobs are queued on a thread-pool thread. OnReorderCompleted is called
            // however that task ends, including when it faults.
            Task.Run(() => QueueOrderJobs(invoices)).ContinueWith(OnReorderCompleted);
        }
        #endregion
    }
}
