/*
 * Sets up a billing form with two linked grids, one of a patient's invoices and one of charges.
 * The constructor lays out the controls, builds both grids with their filter lists and event
 * hooks, then creates the lock state and a feedback listener whose finished jobs trigger order
 * recalculation. Invoice lists are loaded on a worker task and then bound: rows with matching
 * order ids go to FilterRows, each invoice's charges are loaded, and the new rows are added. A
 * single-id refresh goes through the multi-id refresh path.
 */
using DevExpress.XtraEditors;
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
    [Area(typeof(LocaleEntry47))]
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// Built in InitializeInvoiceGrid on the chargeEditEntity control, while chargeGrid is
        /// built on chargeEditGrid; the field names and control names do not pair up by word, so go
        /// by those assignments.
        /// </summary>
        private IGridPresenter<InvoiceClientPatientDTO> invoiceGrid;
        private IGridPresenter<ChargeClientPatientDTO> chargeGrid;
        private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
        private Func<ChargeClientPatientDTO, bool> chargeFilter;
        private InvoiceFormStatus formStatus;
        private Task loadTask;
        private LockManager billingState;
        /// <summary>
        /// Has no initializer, so it starts as null until a patient id is assigned.
        /// </summary>
        private int? selectedPatientId;
        private int loadedCount;

        private const string MinusOrderGridButton = "barButtonMinusOrderGrid";

        private const string EditGridOrderButton = "barButtoneditGridOrder";

        private const string EditPatientButton = "barButtonEditPatient";

        private const string MoreOptionsOrdersMenu = "barSubItemMoreOptionsOrders";

        private const string CasesButton = "barButtonCases";

        private const string DocumentsButton = "barButtonDocuments";

        private const string UpdatePhysiciansButton = "barButtonUpdatePhysicians";

        private const string UpdatePatientAddressButton = "barButtonUpdatePatientAddress";

        private const string NoChargesButton = "barButtonNoCharges";

        private const string AdditionalFeesButton = "barButtonadditionalFees";

        private const string TravelFeesButton = "barButtonTravelFees";

        private const string EditChargesMenu = "barSubItemEditCharges";

        private const string EditTestsButton = "barButtonItemEditTests";

        private const string EditAdditionalFeesButton = "barButtonItemEditAdditionalFees";

        private const string EditProceduresButton = "barButtonItemEditProcedures";

        private const string EditOrganismsButton = "barButtonItemEditOrganims";

        private const string EditSensitivityButton = "barButtonItemEditSensitivity";

        private const string RefreshBillingInfoButton = "barButtonRefreshBillingInfo";

        private const string PatientDiagnosisButton = "barButtonPatientDiagnosis";

        private const string OrderDiagnosisButton = "barButtonOrderDiagnosis";

        private const string CommentsButton = "barButtonItemComments";

        private const string RejectionReportButton = "barButtonRejectionReport";

        private const string ManualModeButton = "barButtonManualMode";

        private const string AutoModeButton = "barButtonAutoMode";

        private const string RecalculateAutoModeButton = "barRecalculateButtonAutoMode";

        private const string TagsItem = "barItemTags";

        private const string MinusButton = "barButtonItemMinus";

        private const string EditButton = "barButtonItemEdit";

        private const string MoreOptionsButton = "barButtonMoreOptions";

        private const string WaiveChargeButton = "barButtonItemWaiveCharge";

        private const string CancelWaiveChargeButton = "barButtonItemCancelWaiveCharge";

        private const string PriceListButton = "barButtonItemPriceList";

        private const string BillingRuleAppliedButton = "barButtonBillingRuleApplied";

        private const string CloseCommand = "Close";

        private const string MissingFirstGridNotice = "Please note that information will update after missing information on the first grid has been added";

        private const int MaxGridRows = 1000;

        private OrderFeedbackListener changeNotifier;

        private IContainer components;

        private PanelControl topPanel;

        private ExpressGridEditEntity chargeEditGrid;

        private PanelControl bottomPanel;

        private SimpleButton actionButton;

        private LabelControl totalLabel;

        private ExpressGridEditEntity chargeEditEntity;

        private SimpleButton continueButton;

        private LabelControl infoLabel;

        private PanelControl gridPanel;

        private PanelControl buttonPanel;

        private PanelControl summaryPanel;

        private PanelControl headerPanel;

        private PanelControl footerPanel;

        private PanelControl filterPanel;

        private LabelControl progressLabel;

        private ProgressBarControl progressBar;

        /// <summary>
        /// Readonly, so it stays BillingStatus.Unknown for the form's whole lifetime.
        /// </summary>
        private readonly BillingStatus unsetBillingStatus = BillingStatus.Unknown;

        /// <summary>
        /// Public and mutable; it starts as an empty list rather than null, so callers can add ids
        /// without creating it first.
        /// </summary>
        public IList<int> SelectedPatientIds = new List<int>();

        /// <summary>
        /// Defaults to true unless a caller sets it before use.
        /// </summary>
        public bool CloseWhenDone = true;

        public InvoiceForm3()
        {
            // The grid setup that follows calls members of chargeEditEntity and chargeEditGrid, so
            // both must be non-null by then; BuildLayout is the only call that runs before it.
            BuildLayout();
            InitializeInvoiceGrid();
            InitializeChargeGrid();
            billingState = new LockManager();
            this.Closing += OnFormClosing;
            // The listener is created after both grids exist and receives the form itself, and its
            // JobFinished event is subscribed straight after.
            changeNotifier = new OrderFeedbackListener(this);
            changeNotifier.JobFinished += OnInvoicesChanged;
        }

        private void OnInvoicesChanged(object sender, JobFinishedEventArgs e)
        {
            // Only the job id from the event is used; the sender is ignored.
            ValidateAndRecalculateOrder(e.JobId);
        }

        private Task<List<InvoiceClientPatientDTO>> LoadInvoicesAsync(int patientId)
        {
            // The loader runs on a thread-pool thread with patientId captured in the lambda, and
            // the caller gets the resulting list through the returned task.
            return Task.Run<List<InvoiceClientPatientDTO>>(() => { return new InvoiceLoader { PatientId = patientId }.LoadPatientInvoiceList(); });
        }

        private void BindInvoices(List<InvoiceClientPatientDTO> invoices)
        {
            // This is a deferred query, so each Contains call in the predicate walks the invoices
            // list again; with 50 incoming invoices and 200 grid rows that is up to 10,000
            // comparisons.
            var ids = invoices.Select(c => c.OrderId);
            invoiceGrid.FilterRows(c => ids.Contains(c.OrderId));
            // Charges are loaded for every invoice before the rows are added, so each invoice
            // already carries its charges when it reaches the grid.
            invoices.ForEach(DelegateCache.Instance.LoadInvoiceCharges);
            invoiceGrid.AddRange(invoices);
            // After a rebind no invoice row stays selected and the charge grid is emptied.
            chargeEditEntity.UnSelectAllRow();
            chargeEditGrid.Clear();
        }

        private void ResetRefreshButton()
        {
            actionButton.Visible = false;
            // The caption comes from a numeric resource id, not a literal.
            continueButton.Text = ResourceStrings.GetString2(98680);
            continueButton.Enabled = true;
        }

        private bool HasInvoiceForCharge(int invoiceId)
        {
            // Matches the argument against OrderId of the selected rows; an empty selection gives
            // false.
            return invoiceGrid.GetSelectedRows3().Any(c => c.OrderId == invoiceId);
        }

        private Task RecalculatePatientAsync(int invoiceId)
        {
            // Wraps the single id in a one-element array so that one id and many ids take the same
            // refresh path.
            return RefreshPatientsAsync(new[] { invoiceId });
        }

        private void InitializeInvoiceGrid()
        {
            invoiceGrid = chargeEditEntity.CreateGridBuilder<InvoiceClientPatientDTO>(ConfigureInvoiceGrid);
            IList<EnumItem> missingTypes = EnumItem.GetEnumItems<MissingTypes>();
            chargeEditEntity.SetFilterItems(missingTypes, 0);
            // Row selection, filter value changes and selection changes each have their own
            // handler on this control.
            chargeEditEntity.RowSelected += OnInvoiceRowsSelected;
            chargeEditEntity.ValueChanged += OnMissingTypeChanged;
            chargeEditEntity.SelectionChanged += OnGridSelectionChanged;
        }

        private void InitializeChargeGrid()
        {
            chargeGrid = chargeEditGrid.CreateGridBuilder<ChargeClientPatientDTO>(ConfigureChargeGrid);
            // Every ChargesFilters value becomes one filter item, in the order Enum.GetValues
            // returns them.
            List<EnumItem> chargesFilters = Enum.GetValues(typeof(ChargesFilters))
                .Cast<ChargesFilters>()
                .Select(DelegateCache.Instance.CreateChargesFilterItem)
                .ToList();
            chargeEditGrid.SetFilterItems(chargesFilters, 0);
            chargeEditGrid.RowSelected += OnRowSelected;
            chargeEditGrid.ValueChanged += OnChargesFilterChanged;
            // Reload shares OnGridSelectionChanged with the invoice grid's SelectionChanged, so a
            // reload here runs the same code as a selection change there.
            chargeEditGrid.Reload += OnGridSelectionChanged;
        }
    }
}
