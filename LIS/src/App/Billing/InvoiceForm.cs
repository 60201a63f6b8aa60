/*
 * Runs a billing form with two grids: chargeGrid holds the invoice rows (InvoiceClientPatientDTO)
 * and chargeGrid2 holds the charge rows (ChargeClientPatientDTO). Each grid gets a presenter,
 * built during construction, along with handlers for row selection, filter changes, reloads and
 * cell validation. A job-finished listener refreshes billing for the finished job's id. Invoice
 * rows for a patient are fetched on a thread-pool thread and then merged into the invoice
 * presenter by invoice id. Editing a watched cell sets an amount cell to its row's price times the
 * entered whole number, then refreshes the total and summary labels.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry38))]
    internal partial class InvoiceForm : ScannerForm
    {
        #region Private members
        /// <summary>
        /// Presenter over chargeGrid, not chargeGrid2; InitializeInvoiceGrid builds it from
        /// chargeGrid.
        /// </summary>
        private IGridPresenter<InvoiceClientPatientDTO> invoiceSource;
        /// <summary>
        /// Presenter over chargeGrid2, built by InitializeChargeGrid.
        /// </summary>
        private IGridPresenter<ChargeClientPatientDTO> chargeSource;
        private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
        private Func<ChargeClientPatientDTO, bool> chargeFilter;
        private InvoiceFormStatus formStatus;
        private Task pendingTask;
        /// <summary>
        /// Created once in the constructor and never reassigned.
        /// </summary>
        private readonly LockManager backgroundRunner;
        private int? pendingRowId;
        private int loadCount;

        private const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const string EditOrderGridButtonName = "barButtoneditGridOrder";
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
        private const string EditOrganismsButtonName = "barButtonItemEditOrganims";
        private const string EditSensitivityButtonName = "barButtonItemEditSensitivity";
        private const string RefreshBillingInfoButtonName = "barButtonRefreshBillingInfo";
        private const string PatientDiagnosisButtonName = "barButtonPatientDiagnosis";
        private const string OrderDiagnosisButtonName = "barButtonOrderDiagnosis";
        private const string CommentsButtonName = "barButtonItemComments";
        private const string RejectionReportButtonName = "barButtonRejectionReport";
        private const string ManualModeButtonName = "barButtonManualMode";
        private const string AutoModeButtonName = "barButtonAutoMode";
        private const string RecalculateAutoModeButtonName = "barRecalculateButtonAutoMode";
        private const string MinusItemName = "barButtonItemMinus";
        private const string EditItemName = "barButtonItemEdit";
        private const string MoreOptionsButtonName = "barButtonMoreOptions";
        private const string WaiveChargeItemName = "barButtonItemWaiveCharge";
        private const string PriceListItemName = "barButtonItemPriceList";
        private const string BillingRuleAppliedButtonName = "barButtonBillingRuleApplied";
        private const string CloseButtonText = "Close";
        private const string MissingInfoWarningMessage = "Please note that information will update after missing information on the first grid has been added";
        private const string PriceColumnName = "Price";
        /// <summary>
        /// Read-only instance field rather than a const, set to Pending for every form.
        /// </summary>
        private readonly BillingStatus defaultBillingStatus = BillingStatus.Pending;
        private const int DefaultPageLimit = 1000;
        #endregion

        private OrderFeedbackListener alertDispatcher;

        private IContainer components;
        private PanelControl topPanel;
        private ExpressGridEditEntity chargeGrid2;
        private PanelControl bottomPanel;
        private SimpleButton actionButton;
        private LabelControl statusLabel2;
        private ExpressGridEditEntity chargeGrid;
        private SimpleButton actionButton2;
        private LabelControl summaryLabel;
        private PanelControl gridPanel;
        private PanelControl headerPanel;
        private PanelControl footerPanel;
        private PanelControl buttonPanel;
        private PanelControl infoPanel;
        private PanelControl toolbarPanel;
        private LabelControl statusLabel;
        private ProgressBarControl progressBar;

        /// <summary>
        /// Public and mutable, and starts empty for each new form.
        /// </summary>
        public IList<int> SelectedChargeIds = new List<int>();
        /// <summary>
        /// Starts true, so automatic recalculation is on until something sets it false.
        /// </summary>
        public bool isAutoRecalculate = true;

        public InvoiceForm()
        {
            // Both grid setup methods use chargeGrid and chargeGrid2, so they must come after
            // InitializeComponent.
            InitializeComponent();
            InitializeInvoiceGrid();
            InitializeChargeGrid();
            backgroundRunner = new LockManager();
            // Hooks the form's Closing event, which fires before the form closes.
            base.Closing += OnFormClosingAsync;

            // The listener receives this form; each JobFinished event it raises is passed to
            // RefreshBilling.
            alertDispatcher = new OrderFeedbackListener(this);
            alertDispatcher.JobFinished += OnRelayRefreshRequested;
        }

        private void OnRelayRefreshRequested(object sender, JobFinishedEventArgs e)
        {
            RefreshBilling(e.JobId);
        }

        private async Task<List<InvoiceClientPatientDTO>> LoadInvoiceRowsAsync(int patientId)
        {
            // The load runs on a thread-pool thread through the closure's method, and the awaited
            // result is returned as the list.
            return await Task.Run(new InvoiceLoadClosure { PatientId = patientId }.LoadPatientResponsibilityInvoices);
        }

        private void BindInvoiceRows(List<InvoiceClientPatientDTO> invoiceRows)
        {
            // invoiceIds is a deferred projection over invoiceRows, so it is enumerated again
            // inside the predicate each time FilterRows calls it.
            IEnumerable<int> invoiceIds = invoiceRows.Select(DelegateCache.Instance.GetInvoiceId);
            // Passes FilterRows a predicate that matches existing rows whose invoice id appears
            // among the incoming rows.
            invoiceSource.FilterRows(invoiceRow => invoiceIds.Contains(DelegateCache.Instance.GetInvoiceId(invoiceRow)));

            // Each incoming row is prepared after the filter step has read the ids and before the
            // rows reach the presenter.
            invoiceRows.ForEach(PrepareInvoiceForLoad);

            invoiceSource.AddRange(invoiceRows);

            // Clears the selection on the invoice grid once the new rows are added.
            chargeGrid.UnSelectAllRow();
        }

        private void ResetActionButton()
        {
            // Hides the first action button and restores the second one's resource text and
            // enabled state. It also makes the charge grid read-only.
            actionButton.Visible = false;
            actionButton2.Text = ResourceStrings.GetString2(98680);
            actionButton2.Enabled = true;
            chargeGrid2.Editable = false;
        }

        private bool HasInvoiceRow(int invoiceId)
        {
            // Looks only at the selected invoice rows, not all rows, so it returns false when
            // nothing is selected.
            return invoiceSource.GetSelectedRows3().Any(invoiceRow => DelegateCache.Instance.GetInvoiceId(invoiceRow) == invoiceId);
        }

        private Task ReloadSingleRowAsync(int invoiceId)
        {
            // Wraps the single id in a one-element array for the batch loader.
            return LoadInvoicesByChargesAsync(new[] { invoiceId });
        }

        private void InitializeInvoiceGrid()
        {
            invoiceSource = chargeGrid.CreateGridBuilder<InvoiceClientPatientDTO>(BuildInvoiceGrid);

            // The filter choices for the invoice grid are all MissingTypes values, taken from
            // EnumItem.
            IList<EnumItem> missingTypeItems = EnumItem.GetEnumItems<MissingTypes>();
            chargeGrid.SetFilterItems(missingTypeItems, 0);
            chargeGrid.RowSelected += OnInvoiceRowSelected;
            chargeGrid.ValueChanged += OnMissingTypeChanged;
            chargeGrid.Reload += OnRefreshClick;
        }

        private void InitializeChargeGrid()
        {
            chargeSource = chargeGrid2.CreateGridBuilder<ChargeClientPatientDTO>(BuildChargeGrid);

            // Builds one filter item for each ChargesFilters value, in the enum's declared order.
            IList<EnumItem> chargesFilterItems = Enum.GetValues(typeof(ChargesFilters)).Cast<ChargesFilters>().Select(DelegateCache.Instance.CreateChargesFilterItem).ToList();
            chargeGrid2.SetFilterItems(chargesFilterItems, 0);
            chargeGrid2.RowSelected += OnRowSelectionChanged;
            chargeGrid2.ValueChanged += OnChargesFilterChanged;
            chargeGrid2.ValidationCells += OnChargeCellValidating;
            // A reload of the charge grid runs LoadFormAsync, while a reload of the invoice grid
            // runs OnRefreshClick.
            chargeGrid2.Reload += LoadFormAsync;
        }

        private void OnChargeCellValidating(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var gridView = sender as GridView;
            // Skips rows that are not data rows, such as group rows, by checking the focused row
            // handle.
            if (!gridView.IsDataRow(gridView.FocusedRowHandle))
                return;

            // Applies only when the focused column's field name matches this resource string;
            // other columns are left as they are.
            if (gridView.FocusedColumn.FieldName == ResourceStrings.GetString2(283215))
            {
                // Unboxing to decimal needs the edited value to be a boxed decimal.
                var price = (decimal)e.Value;
                if (price == decimal.Zero)
                {
                    // A price of exactly zero is marked valid; any other value leaves e.Valid as
                    // it was.
                    e.Valid = true;
                }
            }
        }

        private void OnChargeCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridView = (GridView)sender;
            if (!gridView.IsDataRow(e.RowHandle))
                return;

            // Only edits to the column named by this resource string trigger the recalculation.
            if (e.Column.FieldName == ResourceStrings.GetString2(337818))
            {
                GridColumn priceColumn = gridView.Columns[ResourceStrings.GetString2(283215)];
                GridColumn amountColumn = gridView.Columns[ResourceStrings.GetString2(170995)];
                // Multiplies the row's price cell by the edited whole number; for example, a price
                // of 12.50 with a value of 3 gives 37.50.
                var amount = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, priceColumn))
                    * (int)e.Value;
                // If writing this cell raises CellValueChanged again, that event has a different
                // field name and stops at the check above.
                gridView.SetRowCellValue(e.RowHandle, amountColumn, amount);
                UpdateTotalLabel(sender);
                // Saves the invoice presenter's layout, then updates the summary label from the
                // invoice grid's view, after the total label has been updated from this view.
                invoiceSource.SaveLayout();
                UpdateSummaryLabel(invoiceSource.GetGridView());
            }
        }
    }
}
