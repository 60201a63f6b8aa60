/*
 * Backs a DevExpress scanner form that shows invoice insurances in one grid and charge insurances
 * in a second grid, with a bottom panel of status labels and buttons. The constructor builds the
 * controls and configures both grids. It subscribes to a feedback listener whose finished jobs are
 * routed to CheckAndRun. Invoice insurances are fetched on a thread-pool thread, and a fetched
 * batch is merged into the invoice presenter through a row filter before being appended. Conflict
 * messages are shown through a UI-thread call. In the Update status the primary button is enabled
 * and the cancel button is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Helpers;

// ReSharper disable InconsistentNaming
namespace App.Billing
{
    /// <summary>
    ///     Represents a form for displaying and editing invoice insurances and their charges.
    /// </summary>
    [Area(typeof(LocaleEntry46))]
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        private IList<ModifierDTO> modifiers;

        /// <summary>
        /// Presenter over the invoice-insurance grid; its selected rows answer
        /// HasInsuranceForInvoice, and ReplaceInvoiceInsurances filters it and appends new rows to
        /// it.
        /// </summary>
        private IGridPresenter<InvoiceInsuranceDTO> invoiceInsurances;
        private IGridPresenter<ChargeInsuranceDTO> chargeInsurances;
        /// <summary>
        /// Row predicates, one for the invoice-insurance rows and one for the charge-insurance
        /// rows.
        /// </summary>
        private Func<InvoiceInsuranceDTO, bool> invoiceFilter;
        private Func<ChargeInsuranceDTO, bool> chargeFilter;
        /// <summary>
        /// Of the statuses, only Update changes anything in ConfigureUpdateButton.
        /// </summary>
        private InvoiceFormStatus formStatus;

        private readonly AnimatedGifImageHelper loadingAnimation;
        private bool isBusy;
        private LockManager formState;
        private int? pendingRowId;
        private Task loadTask;
        private int processedCount;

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
        private const string EditTestsItemName = "barButtonItemEditTests";
        private const string EditAdditionalFeesItemName = "barButtonItemEditAdditionalFees";
        private const string EditProceduresItemName = "barButtonItemEditProcedures";
        private const string EditOrganismsItemName = "barButtonItemEditOrganims";
        private const string EditSensitivityItemName = "barButtonItemEditSensitivity";
        private const string RefreshBillingInfoButtonName = "barButtonRefreshBillingInfo";
        private const string PatientDiagnosisButtonName = "barButtonPatientDiagnosis";
        private const string PermittedDxDiagnosisButtonName = "barButtonPermittedDxDiagnosis";
        private const string OrderDiagnosisButtonName = "barButtonOrderDiagnosis";
        private const string EditOrderDiagnosisButtonName = "barButtonEditOrderDiagnosis";
        private const string PatientDiagnosisToOrderButtonName = "barButtonPatientDiagnosisToOrder";
        private const string CommentsItemName = "barButtonItemComments";
        private const string RejectionReportButtonName = "barButtonRejectionReport";
        private const string ManualModeButtonName = "barButtonManualMode";
        private const string AutoModeButtonName = "barButtonAutoMode";
        private const string RecalculateAutoModeButtonName = "barRecalculateButtonAutoMode";
        private const string TagsItemName = "barItemTags";
        private const string MinusItemName = "barButtonItemMinus";
        private const string EditItemName = "barButtonItemEdit";
        private const string MoreOptionsButtonName = "barButtonMoreOptions";
        private const string WaiveChargeItemName = "barButtonItemWaiveCharge";
        private const string CancelWaiveChargeItemName = "barButtonItemCancelWaiveCharge";
        private const string PriceListItemName = "barButtonItemPriceList";
        private const string BillingRuleAppliedButtonName = "barButtonBillingRuleApplied";
        private const string DxRulesItemName = "barButtonItemDxRules";
        private const string OrderingPhysicianButtonName = "barButtonOrderingPhysician";
        private const string DxRuleAppliedButtonName = "barButtonDxRuleApplied";
        private const string RenderingProviderChargeButtonName = "barButtonRenderingProviderCharge";
        private const string CloseButtonText = "Close";
        /// <summary>
        /// Notice that the second grid's information follows once missing data in the first grid
        /// has been filled in.
        /// </summary>
        private const string MissingFirstGridInfoNotice = "Please note that information will update after missing information on the first grid has been added";
        private const int MaxDisplayedCount = 99999;

        private OrderFeedbackListener busyIndicator;

        private IContainer components;
        private PanelControl topPanel;
        private ExpressGridEditEntity invoiceGrid;
        private PanelControl bottomPanel;
        private SimpleButton cancelButton;
        private LabelControl statusLabel;
        private SimpleButton primaryButton;
        private LabelControl primaryLabel;
        private ExpressGridEditEntity chargeGrid;
        private PanelControl gridPanel;
        private PanelControl buttonPanel;
        private PanelControl summaryPanel;
        private PanelControl headerPanel;
        private PanelControl footerPanel;
        private PanelControl messagePanel;
        private LabelControl loadingLabel;
        private ProgressBarControl progressBar;

        /// <summary>
        /// Four warning texts; the first comes from the resource file and so follows its culture,
        /// while the other three are fixed English literals.
        /// </summary>
        private readonly string[] LocalizedLabels = new[]
        {
            LIS.Properties.Resources.AutoImposeEditWarning,
            "A full rebilling will populate permitted modifiers, permitted dx, banner calculations, populate insurances and calculate both units and total",
            "A factor code rule setting has change, this could make insurance updates",
            "Unit calculation has been manually modified. This change will be removed"
        };

        /// <summary>
        ///     The collection of invoice items to be processed.
        /// </summary>
        public IList<int> SelectedIds = new List<int>();

        /// <summary>
        /// Public and starts as true, so automatic calculation is on unless a caller sets it to
        /// false.
        /// </summary>
        public bool AutoCalculate = true;

        /// <summary>
        ///     Initializes a new instance of the <see cref="InvoiceInsuranceForm" /> class.
        /// </summary>
        public InvoiceInsuranceForm()
        {
            // The designer-built controls must exist before the grid properties below are set on
            // them.
            InitializeComponent();
            chargeGrid.ShowBottomBorder = true;
            invoiceGrid.ShowBottomBorder = true;
            formState = new LockManager();
            busyIndicator = new OrderFeedbackListener(this);
            // When the listener reports a finished job, its JobId is passed through
            // OnGridRowSelected to CheckAndRun.
            busyIndicator.JobFinished += OnGridRowSelected;

            loadingAnimation = new AnimatedGifImageHelper(LIS.Properties.Resources.ajax_loader);

            // The invoice grid is configured before the charge grid, and both are configured
            // before the settings load and the selection reset below.
            SetupInvoiceGrid();
            SetupChargeGrid();

            var loadClickSettingAsync = RunAndWait();
            // The closing handler is attached after setup, so it only runs for a form that is
            // fully built.
            this.Closing += OnFormClosing;
            // The constructor ends with the same reset that ReplaceInvoiceInsurances performs, so
            // no charge row is selected when the form opens.
            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();
        }

        private void OnGridRowSelected(object sender, JobFinishedEventArgs e)
        {
            // Only the job id is forwarded; the sender and the other event data are not used.
            CheckAndRun(e.JobId);
        }

        /// <summary>
        ///     Determines whether any selected invoice insurance matches the given ID.
        /// </summary>
        /// <param name="workflowElementId">The ID to look for.</param>
        /// <returns><c>true</c> if a selected row matches; otherwise <c>false</c>.</returns>
        private bool HasInsuranceForInvoice(int workflowElementId)
        {
            // Returns false when no row is selected, because Any over an empty selection is false.
            return invoiceInsurances.GetSelectedRows3().Any(x => x.WorkflowElementId == workflowElementId);
        }

        /// <summary>
        ///     Processes a single invoice.
        /// </summary>
        /// <param name="workflowElementId">The ID of the invoice.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        private Task ProcessInvoiceAsync(int workflowElementId)
        {
            // A single id is wrapped in a one-element array so that single and batch reprocessing
            // share one path.
            return ReprocessInvoicesAsync(new[] {workflowElementId});
        }

        private Task<List<InvoiceInsuranceDTO>> FetchInvoiceInsurancesAsync(int invoiceId)
        {
            // The closure object carries the invoice id into LoadInvoices on a pool thread; the
            // resulting list is returned to the caller and is not applied to any grid here.
            var task = Task.Run(() => new FetchInsurancesClosure { invoiceId = invoiceId }.LoadInvoices());
            return task;
        }

        private void ReplaceInvoiceInsurances(List<InvoiceInsuranceDTO> items)
        {
            // This is a deferred query over items, so each Contains call below enumerates the
            // batch again; for 200 existing rows and 10 new items that is up to 2,000 comparisons.
            var ids = items.Select(x => x.Id);
            // The existing rows are filtered by whether their Id appears in the incoming batch
            // before that batch is added.
            invoiceInsurances.FilterRows(x => ids.Contains(x.Id));
            // Each incoming item is prepared for charge loading before it reaches the presenter.
            items.ForEach(DelegateCache.Instance.PrepareForChargeLoad);
            invoiceInsurances.AddRange(items);
            // After the merge, the charge selection and the invoice grid are reset as in the
            // constructor.
            chargeGrid.UnSelectAllRow();
            invoiceGrid.Clear();
        }

        private void ShowConcurrenceAlert(Dictionary<int, string> conflicts)
        {
            // Dictionary keys are already unique, so this count equals the number of conflict
            // entries.
            var orderIds = conflicts.Keys.Distinct();
            // Identical messages are collapsed: three orders that share two distinct messages
            // produce a count of 3 and two detail lines.
            var messages = conflicts.Select(x => x.Value).Distinct().ToList();
            var details = string.Join(Environment.NewLine, messages);
            var message = string.Format(LIS.Properties.Resources.OrderConcurrenceAlert, orderIds.Count()) + Environment.NewLine + details;
            // The dialog is raised through InvokeOnUiThread3, with this form as its owner.
            InvokeOnUiThread3(() => MessageDialogs.ShowMessage(message, ReviewStage.Approved, System.Windows.Forms.MessageBoxButtons.OK, "", this));
        }

        private void ConfigureUpdateButton()
        {
            // Any other status leaves the buttons as they are.
            if (formStatus == InvoiceFormStatus.Update)
            {
                cancelButton.Visible = false;
                // The caption comes from the string resources by numeric id and is not a literal.
                primaryButton.Text = ResourceStrings.GetString2(98680);
                primaryButton.Enabled = true;
            }
        }
    }
}
