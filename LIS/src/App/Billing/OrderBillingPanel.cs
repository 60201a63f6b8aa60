/*
 * Lets the user edit billing for an order or requisition: the bill-to payers, the diagnoses linked
 * to the patient, a prior authorization text and per-test reference lab billing. Callers configure
 * the panel through the chained With... setters and then call BeginBillingLoad for a saved record
 * that has a TabBillingInfo, or InitializeAsync for a new one; both set the initialized flag that
 * Reset and HasBillingData depend on. GetBillingInfo reads the current state back out. Reference
 * lab rows are built from the test ids given to SetTestIds, combining tests already stored on the
 * order or requisition with defaults from each test's reference lab link. That list is loaded in
 * the background after BeginBillingLoad and loaded again when the user opens the test billing
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using DevExpress.Data;
using LIS.Express.Controls;
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.ViewModels;
using LIS.Forms.LorreDorIntegr.ViewModel;
using LIS.Properties;
using Test = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test;

namespace App.Billing
{
    /// <summary>
    /// Express billing tab control for orders and requisitions.
    /// </summary>
    internal partial class OrderBillingPanel : ExpressControlBase
    {
        /// <summary>
        /// Indicates if control was initialized with needed data.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Client id.
        /// </summary>
        private int clientId;

        /// <summary>
        /// Order id.
        /// </summary>
        private int orderId;

        /// <summary>
        /// Patient id.
        /// </summary>
        private int patientId;

        /// <summary>
        /// Prior Authorization
        /// </summary>
        private string priorAuthorization;

        /// <summary>
        /// Requisition id.
        /// </summary>
        private int requisitionId;

        /// <summary>
        /// Indicates if this control displayed inside requisition tab.
        /// </summary>
        private bool requisition;

        /// <summary>
        /// Tab information object.
        /// </summary>
        private TabBillingInfo tabInfo;

        /// <summary>
        /// Billing type change.
        /// </summary>
        public EventHandler<BillingType> BillingTypeChanged;

        /// <summary>
        /// Event for create invoice button.
        /// </summary>
        public EventHandler InvoiceRequested;

        /// <summary>
        /// Orders sources.
        /// </summary>
        private OrderEditSource orderEditSource;

        /// <summary>
        /// Tests with reference lab.
        /// </summary>
        private IEnumerable<OrderRequisitionTestInfo> orderRequisitionTestInfos;

        /// <summary>
        /// Ids of the tests to check for reference labs.
        /// </summary>

        private IEnumerable<int> referenceLabsToCheck;

        /// <summary>
        /// OrderBillingPanel constructor.
        /// </summary>
        public OrderBillingPanel(OrderEditSource orderEditSource)
        {
            // InitializeComponent has to run first because every later initializer uses the
            // controls it creates.
            InitializeComponent();
            InitializeEvents();
            InitializeControls();
            InitializeControl();
            // Assigned after the initializers because none of them read it; CanBeEdited gives a
            // meaningful answer only once construction is done.
            this.orderEditSource = orderEditSource;
        }

        #region Initialization

        /// <summary>
        /// Initialize events.
        /// </summary>
        private void InitializeEvents()
        {
            // The diagnosis button's handler opens the per-test reference lab billing dialog, and
            // the unlinked reference labs button opens the client transactions view.
            simpleButtonDiagnosis.Click += SimpleButtonDiagnosis_Click;
            simpleButtonInvoices.Click += SimpleButtonInvoices_Click;
            simpleButtonUnlinkedRefLabs.Click += SimpleButtonMissingReferenLabTests_Click;
            simpleButtonPatientCoverages.Click += SimpleButtonPatientCoverages_Click;
            simpleButtonCreateInvoice.Click += SimpleButtonCreateInvoice_Click;
            // Billing type changes in the bill-to control are passed on to this panel's
            // subscribers through BillingTypeChanged.
            expressBillingContol.BillingTypeChanged += BillingTypeChangedHandler;
        }

        /// <summary>
        /// Initialize controls.
        /// </summary>
        private void InitializeControls()
        {
            // Stays false until BeginBillingLoad or InitializeAsync finishes; until then Reset
            // does nothing and HasBillingData returns false.
            initialized = false;
            // These runtime values replace the true values that InitializeComponent set on the
            // selector.
            expressDiagnosisGlassDiagnoses.CheckPanelVisible = false;
            expressDiagnosisGlassDiagnoses.WarningVisible = false;
            InitializeControlsAppereance();
        }

        /// <summary>
        /// Initialize controls appereance.
        /// </summary>
        private void InitializeControlsAppereance()
        {
            simpleButtonPatientCoverages.ImageOptions.Image = Resources.Patient_img16;
            simpleButtonUnlinkedRefLabs.ImageOptions.Image = Resources.Client_img16;
            simpleButtonInvoices.ImageOptions.Image = Resources.TransactionsImg;
            simpleButtonCreateInvoice.ImageOptions.Image = Resources.CreateInvoice;
        }

        /// <summary>
        /// Initialize diagnoses selector.
        /// </summary>
        private void InitializeControl()
        {
            // Customization is switched on before the loader and columns are bound, and
            // ToggleCustomization is called once they are in place.
            expressDiagnosisGlassDiagnoses.SetCustomizable(true);
            // The loader starts with an empty id list and uses ConfigureDiagnosisQuery to shape
            // its query; the grid shows only Code and Name.
            expressDiagnosisGlassDiagnoses
                .BindLoader<DiagnosisControlDTO, DiagnosisGlassDTO, BillingDiagnosisForm>(new List<int>(), "Diagnoses", ConfigureDiagnosisQuery)
                .InitializeData<DiagnosisControlDTO, DiagnosisGlassDTO>(binder => binder
                    .AddColumn(x => x.Code)
                    .AddColumn(x => x.Name));
            expressDiagnosisGlassDiagnoses.ToggleCustomization();
        }

        /// <summary>
        /// Configure diagnoses query.
        /// </summary>
        /// <param name="query">Diagnoses query.</param>
        private void ConfigureDiagnosisQuery(IDtoQuery<DiagnosisControlDTO, DiagnosisGlassDTO> query)
        {
            // The primary and secondary sorts both run descending over Code, Name and Status, and
            // only the primary sort sets a default "Active" filter on Status. WhereAny then keeps
            // only diagnoses linked to the current patient.
            query.OrderBy(columns => columns
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.Name)
                        .AddEditableColumn(x => x.StatusFormatted, column => column.WithCaption("Status").WithDefaultFilter("Active")),
                    ColumnSortOrder.Descending)
                .ThenOrderBy(columns => columns
                        .AddEditableColumn(x => x.Code)
                        .AddEditableColumn(x => x.Name)
                        .AddEditableColumn(x => x.StatusFormatted, column => column.WithCaption("Status")),
                    ColumnSortOrder.Descending)
                .WhereAny(GetPatientDiagnosesFilter);
        }

        /// <summary>
        /// Gets filter of the diagnoses of the patient.
        /// </summary>
        /// <returns>Filter expression.</returns>
        private Expression<Func<DiagnosisControlDTO, bool>> GetPatientDiagnosesFilter()
        {
            // The lambda reads patientId through the panel instance, so the query uses whatever
            // WithPatientId last stored when the filter is evaluated. While patientId is still 0,
            // only diagnoses whose Patients list contains 0 match.
            return x => x.Patients.Contains(patientId);
        }

        /// <summary>
        /// Indicates if control was initialized.
        /// </summary>
        /// <returns>Indicates if control was initialized.</returns>
        public bool IsReady()
        {
            // Returns true after BeginBillingLoad or InitializeAsync reaches its end, and false
            // again after Reset.
            return initialized;
        }

        /// <summary>
        /// Set patient id.
        /// </summary>
        /// <param name="patientId">Patient id.</param>
        /// <returns>Control object.</returns>
        public OrderBillingPanel WithPatientId(int patientId)
        {
            // Like the other With... setters, this only stores the value; nothing reloads until
            // BeginBillingLoad or InitializeAsync runs.
            this.patientId = patientId;
            return this;
        }

        /// <summary>
        /// Set client id.
        /// </summary>
        /// <param name="clientId">Client id.</param>
        /// <returns>Control object.</returns>
        public OrderBillingPanel WithClientId(int clientId)
        {
            this.clientId = clientId;
            return this;
        }

        /// <summary>
        /// Set prior authorization.
        /// </summary>
        /// <param name="priorAuthorization">Prior authorization.</param>
        /// <returns>Control object.</returns>
        public OrderBillingPanel WithPriorAuthorization(string priorAuthorization)
        {
            // The stored value is never read inside this panel; the text box is filled from
            // tabInfo in FillControl.
            this.priorAuthorization = priorAuthorization;
            return this;
        }

        /// <summary>
        /// Set order id.
        /// </summary>
        /// <param name="orderId">Order id.</param>
        /// <returns>Control object.</returns>
        public OrderBillingPanel WithOrderId(int orderId)
        {
            this.orderId = orderId;
            return this;
        }

        /// <summary>
        /// Set requisition id.
        /// </summary>
        /// <param name="requisitionId">Requisition id.</param>
        /// <returns>Control object.</returns>
        public OrderBillingPanel WithRequisitionId(int requisitionId)
        {
            this.requisitionId = requisitionId;
            return this;
        }

        /// <summary>
        /// Set billing type.
        /// </summary>
        /// <param name="billingType">Billing type.</param>
        /// <returns>Control object.</returns>
        public OrderBillingPanel WithBillingType(BillingType billingType)
        {
            // Written straight into the bill-to control, so GetBillingInfo and HasBillingData see
            // this type without a separate field.
            expressBillingContol.BillingType = billingType;
            return this;
        }

        /// <summary>
        /// Set ids of the tests to check for reference labs.
        /// </summary>
        /// <param name="testIds">Test ids.</param>
        public void SetTestIds(IEnumerable<int> testIds)
        {
            // The sequence is kept as given and enumerated each time reference lab tests load;
            // null or empty means no reference lab rows.
            referenceLabsToCheck = testIds;
        }

        /// <summary>
        /// Set requisition flag and hide the invoice buttons for requisitions.
        /// </summary>
        /// <param name="requisition">Requisition flag.</param>
        public void SetReadOnly(bool requisition)
        {
            // Besides hiding the invoice buttons, this flag decides whether GetMissingOrderTests
            // looks up an order or a requisition. UpdateControlStates changes only Enabled, so
            // buttons hidden here stay hidden.
            this.requisition = requisition;
            simpleButtonCreateInvoice.Visible = !requisition;
            simpleButtonInvoices.Visible = !requisition;
        }

        /// <summary>
        /// Set order/requisition tab info.
        /// </summary>
        /// <param name="tabInfo">Tab info.</param>
        /// <returns>Control object.</returns>
        public OrderBillingPanel WithBillingInfo(TabBillingInfo tabInfo)
        {
            // The object is read only by FillControl during BeginBillingLoad, which does nothing
            // while this is null.
            this.tabInfo = tabInfo;
            return this;
        }

        /// <summary>
        /// Set if bill to is editable.
        /// </summary>
        /// <param name="editable">Editable flag.</param>
        public void SetBillToEditable(bool editable)
        {
            expressBillingContol.SetBillToEditable(editable);
        }

        /// <summary>
        /// Gets billing control info.
        /// </summary>
        /// <returns>Billing control info.</returns>
        public TabBillingInfo GetBillingInfo()
        {
            // A new object is built from the live control state on every call.
            // OrderRequisitionTestInfo is the field that the background load started by
            // BeginBillingLoad replaces, so a call made before that load finishes returns the list
            // that came from tabInfo.
            return new TabBillingInfo()
            {
                Diagnoses = expressDiagnosisGlassDiagnoses.CheckedIds,
                Billings = expressBillingContol.GetBillingData(),
                OrderRequisitionTestInfo = orderRequisitionTestInfos,
                BillingType = expressBillingContol.BillingType,
                PriorAuthorization = expressPriorAuthorization.Text
            };
        }

        /// <summary>
        /// Initialize from order or requisition.
        /// </summary>
        public void BeginBillingLoad()
        {
            // Both a patient and a tabInfo are needed; when either is missing nothing loads and
            // initialized stays false.
            if (patientId == 0 || tabInfo == null)
                return;

            // Saved values are pushed into the controls first; after that the bill-to control gets
            // the patient and initializes.
            FillControl();
            expressBillingContol.SetPatientId(patientId);
            expressBillingContol.Initialize();
            UpdateControlStates();
            // The panel counts as ready before the reference lab defaults are loaded.
            initialized = true;

            // Not awaited, so BeginBillingLoad returns at once and the merged reference lab list
            // lands in orderRequisitionTestInfos later.
            Task.Run(() => SetOrderRequisitionReferenceLabsDefaults());
        }

        /// <summary>
        /// Sets the panel up for a new order or requisition: only a patient is needed, and no
        /// tabInfo or saved values are applied.
        /// </summary>
        public async Task InitializeAsync()
        {
            if (patientId == 0)
                return;

            expressBillingContol.SetPatientId(patientId);
            // InitializeForCreation runs only while the type is still PrimaryInsurance, the value
            // set in InitializeComponent. A different type set earlier through WithBillingType
            // skips it.
            if (expressBillingContol.BillingType == BillingType.PrimaryInsurance)
            {
                // Set BillingType for new orders and requisitions
                await expressBillingContol.InitializeForCreation();
            }

            UpdateControlStates();
            initialized = true;
        }

        #endregion Initialization

        #region Public methods

        /// <summary>
        /// Clears all data on control.
        /// </summary>
        public void Reset()
        {
            // A panel that was never loaded keeps its state, because Reset returns before clearing
            // anything.
            if (!initialized)
                return;

            // clientId, referenceLabsToCheck and the orderEditSource are left unchanged.
            orderId = requisitionId = patientId = 0;
            initialized = false;
            tabInfo = null;
            expressDiagnosisGlassDiagnoses.CommitSelection();
            expressBillingContol.ClearAll();
            expressPriorAuthorization.ClearText();
            orderRequisitionTestInfos = null;
            // With every id now 0, this disables the coverages, reference lab, invoices and create
            // invoice buttons.
            UpdateControlStates();
        }

        /// <summary>
        /// Gets if there were any change on Billing tab.
        /// </summary>
        /// <returns>Flag indicating if there were any change on Billing tab.</returns>
        public bool HasBillingData()
        {
            if (!initialized)
                return false;

            var info = GetBillingInfo();

            // Any one of these is enough: a billing row, a checked diagnosis, a billing type other
            // than NotDefined, or prior authorization text. For example, no rows and no diagnoses
            // but a PrimaryInsurance type still gives true.
            return (info.Billings != null && info.Billings.Any()) || (info.Diagnoses != null && info.Diagnoses.Any()) ||
                   info.BillingType != BillingType.NotDefined || !string.IsNullOrEmpty(info.PriorAuthorization);
        }

        /// <summary>
        /// Set diagnosis selection.
        /// </summary>
        /// <param name="diagnosisIds">Diagnosis ids.</param>
        public void UpdateDiagnoses(List<int> diagnosisIds)
        {
            // The selection is synced only when the sets differ. Checked {3,5} against new {5,3}
            // gives equal counts and an intersection of 2, so it returns. Checked {5,7} against
            // new {5,5} gives equal counts but an intersection of only {5}, so it syncs.
            if (expressDiagnosisGlassDiagnoses.CheckedIds.Count() == diagnosisIds.Count)
                if (expressDiagnosisGlassDiagnoses.CheckedIds.Intersect(diagnosisIds).Count() == diagnosisIds.Count)
                    return;

            expressDiagnosisGlassDiagnoses.SyncSelection(diagnosisIds);
        }

        /// <summary>
        /// Update create invoice button by billing status.
        /// </summary>
        /// <param name="billingStatus">Billing status.</param>
        public void UpdateInvoiceButton(BillingStatus billingStatus)
        {
            // Enabled only for NotBilled or PartiallyBilled records, and only when the panel was
            // opened from the Default edit source.
            simpleButtonCreateInvoice.Enabled =
                (billingStatus == BillingStatus.NotBilled || billingStatus == BillingStatus.PartiallyBilled) && CanBeEdited();
        }

        /// <summary>
        /// Disable create invoice button.
        /// </summary>
        public void DisableInvoiceButton()
        {
            simpleButtonCreateInvoice.Enabled = false;
        }

        /// <summary>
        /// Refresh create invoice button.
        /// </summary>
        public void RefreshInvoiceButton()
        {
            // Unlike UpdateInvoiceButton and UpdateControlStates, this ignores both the billing
            // status and the patient.
            simpleButtonCreateInvoice.Enabled = CanBeEdited();
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Update control states.
        /// </summary>
        private void UpdateControlStates()
        {
            // Any id above zero enables both buttons. Their handlers still check patientId and
            // clientId separately and return early when the value is zero or less.
            bool changed = orderId > 0 || patientId > 0 || requisitionId > 0;
            simpleButtonPatientCoverages.Enabled = changed;
            simpleButtonUnlinkedRefLabs.Enabled = changed;

            // Invoices needs a saved order, while create invoice needs a patient and the Default
            // edit source.
            simpleButtonInvoices.Enabled = orderId != 0;
            simpleButtonCreateInvoice.Enabled = patientId != 0 && CanBeEdited();
        }

        /// <summary>
        /// Fill control with data.
        /// </summary>
        private void FillControl()
        {
            if (tabInfo == null)
                return;

            expressDiagnosisGlassDiagnoses.SyncSelection(tabInfo.Diagnoses);
            // Billing rows are passed in Position order; a null Billings list reaches SetInfo as
            // null because of the ?. operator.
            expressBillingContol.SetInfo(tabInfo.Billings?.OrderBy(x => x.Position).ToList(), tabInfo.BillingType);
            expressPriorAuthorization.Text = tabInfo.PriorAuthorization;

            // This seeds the reference lab list that SetOrderRequisitionReferenceLabsDefaults
            // later merges into.
            orderRequisitionTestInfos = tabInfo.OrderRequisitionTestInfo;
        }

        /// <summary>
        /// Get IsOrderEditSource
        /// </summary>
        /// <returns>True if in edit mode</returns>
        private bool CanBeEdited()
        {
            // Only the Default source counts as editable, and any other source keeps create
            // invoice disabled.
            return orderEditSource == OrderEditSource.Default;
        }

        /// <summary>
        /// Billing type changed handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Billing type.</param>
        private void BillingTypeChangedHandler(object sender, BillingType e)
        {
            // The event is raised again with the bill-to control as sender, so subscribers see the
            // original sender.
            BillingTypeChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Handler for patient account button clicked.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Arguments.</param>
        private void SimpleButtonPatientCoverages_Click(object sender, EventArgs e)
        {
            // Without a patient there is no account to show.
            if (patientId <= 0)
                return;

            // The splash is shown before the form is built and closed once construction finishes,
            // so it covers any loading done by the form's constructor.
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);

            using (var coveragesDialog = new AccountManagementPatientForm(patientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(coveragesDialog, ParentForm);
            }
        }

        /// <summary>
        /// Handler for create invoice button clicked.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Arguments.</param>
        private void SimpleButtonCreateInvoice_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            // Does nothing more than raise InvoiceRequested; with no subscribers, nothing happens
            // apart from the splash.
            InvoiceRequested?.Invoke(sender, e);
        }

        /// <summary>
        /// Handler for client account button clicked.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Arguments.</param>
        private void SimpleButtonMissingReferenLabTests_Click(object sender, EventArgs e)
        {
            // Uses clientId, not the reference lab data, and opens that client's transactions
            // view.
            if (clientId <= 0)
                return;

            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);

            using (var mydialog = new AccountManagementClientTransactionsView(clientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(mydialog, ParentForm);
            }
        }

        /// <summary>
        /// Handler for invoices clicked.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Arguments.</param>
        private void SimpleButtonInvoices_Click(object sender, EventArgs e)
        {
            if (orderId <= 0)
                return;

            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<TransactionService>())
            {
                // The order's transaction ids are fetched once and used as a membership filter for
                // the grid.
                var transactionIds = service.GetTransactionsByOrder(orderId);
                using (var dialog = new BillingTransactionsForm(true, x => transactionIds.Contains(x.Id), false, false,
                           BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    dialog.SetDefaultMode();
                    // When the dialog reports Completed, the handler fetches the ids again, so
                    // transactions created while it was open show up.
                    dialog.Completed += dialog_FormClosed;
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(dialog, ParentForm);
                }
            }
        }

        /// <summary>
        /// Replaces the dialog's filter with the current transaction ids of orderId, using a new
        /// service instance.
        /// </summary>
        private void dialog_FormClosed(BillingTransactionsForm dialog)
        {
            if (dialog == null)
                return;

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                  .Create<TransactionService>())
            {
                var id = service.GetTransactionsByOrder(orderId);
                dialog.SetFilter(x => id.Contains(x.Id));
            }
        }

        /// <summary>
        /// Handler for reference lab tests billing button clicked.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Arguments.</param>
        private async void SimpleButtonDiagnosis_Click(object sender, EventArgs e)
        {
            // Both loads run one after the other on the thread pool; the awaits resume on the UI
            // thread, so the dialog and the field update happen there.
            var referenceLabTests = await Task.Run(LoadOrderRequisitionTests);
            var payers = await Task.Run(SetOrdersRequisitionsPayers);

            // LoadOrderRequisitionTests already returns a List, so the cast normally succeeds and
            // nothing is copied.
            var testInfos = referenceLabTests as IList<OrderRequisitionTestInfo> ?? referenceLabTests.ToList();

            // Choices already saved in the panel are laid over the freshly loaded rows, matched by
            // TestId. If the saved entry for test 12 has a payer, the loaded row for 12 takes that
            // payer and billing type; saved tests that did not load are left out of the dialog.
            if (orderRequisitionTestInfos != null && orderRequisitionTestInfos.Any())
                foreach (var referenceLab in orderRequisitionTestInfos)
                {
                    var order = testInfos.SingleOrDefault(x => x.TestId == referenceLab.TestId);
                    if (order == null)
                        continue;

                    order.BillingType = referenceLab.BillingType;
                    order.Payer = referenceLab.Payer;
                }

            // The dialog opens only when at least one reference lab test exists, and its result
            // replaces the list only when the user saves.
            if (testInfos.Any())
                using (var dialog = new TestBillingForm(testInfos, payers, expressBillingContol.BillingType))
                {
                    WinFormsHelpers.ShowDialogTracked(dialog, this);
                    if (dialog.IsSaved)
                        orderRequisitionTestInfos = dialog.GetTests();
                }
            else
                MessageDialogs.ShowMessage(
                    @"There is no Reference Labs commissioned in this Billing tab. No invoice was generated.",
                    ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
        }

        /// <summary>
        /// Set order requisition reference labs defaults.
        /// </summary>
        private async Task SetOrderRequisitionReferenceLabsDefaults()
        {
            // Runs from BeginBillingLoad on a worker thread and uses the same loading as the test
            // billing dialog.
            var referenceLabTests = await Task.Run(LoadOrderRequisitionTests);

            var referenceLabOrderRequisitionTestInfos = referenceLabTests as IList<OrderRequisitionTestInfo> ?? referenceLabTests.ToList();

            if (orderRequisitionTestInfos != null && orderRequisitionTestInfos.Any())
                foreach (var referenceLab in orderRequisitionTestInfos)
                {
                    var order = referenceLabOrderRequisitionTestInfos.SingleOrDefault(x => x.TestId == referenceLab.TestId);
                    if (order == null)
                        continue;

                    order.BillingType = referenceLab.BillingType;
                    order.Payer = referenceLab.Payer;
                }

            // Saved entries come first and keep their own values; loaded tests are added only for
            // ids not already present. Saved {12} plus loaded {12, 15} gives the saved 12 and the
            // default 15.
            var mergedTestInfos = new List<OrderRequisitionTestInfo>();

            if (orderRequisitionTestInfos != null)
                mergedTestInfos.AddRange(orderRequisitionTestInfos);

            foreach (var referenceLab in referenceLabOrderRequisitionTestInfos)
                if (!mergedTestInfos.Any(x => x.TestId == referenceLab.TestId))
                    mergedTestInfos.Add(referenceLab);

            orderRequisitionTestInfos = mergedTestInfos;
        }

        /// <summary>
        /// Load order requisition tests with reference labs.
        /// </summary>
        /// <returns>Order requisition tests.</returns>
        private IEnumerable<OrderRequisitionTestInfo> LoadOrderRequisitionTests()
        {
            // Tests are filtered to those with a reference lab, then matched against the order or
            // requisition.
            var tests = GetOrderTestsToCheck();
            return OrderRequisitionTests(tests).ToList();
        }

        /// <summary>
        /// Get order tests that should be checked.
        /// </summary>
        /// <returns>Order tests that should be checked.</returns>
        private IEnumerable<Test> GetOrderTestsToCheck()
        {
            // With no ids there are no service calls and the result is empty.
            if (referenceLabsToCheck == null || !referenceLabsToCheck.Any())
                return Enumerable.Empty<Test>();

            var tests = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<TestService>().GetAllEntities()
                .Where(test => referenceLabsToCheck.Contains(test.Id)).ToList();

            // Only tests that have a reference lab are kept; the filter runs in memory after
            // ToList.
            return tests.Where(test => test.ReferenceLab != null);
        }

        /// <summary>
        /// Get order requisition tests.
        /// </summary>
        /// <param name="tests">Test to search.</param>
        /// <returns>Order requisition tests.</returns>
        private IEnumerable<OrderRequisitionTestInfo> OrderRequisitionTests(IEnumerable<Test> tests)
        {
            List<OrderRequisitionTestInfo> results = new();

            // orderId wins whenever it is positive. Whether the id is looked up as an order or a
            // requisition depends on the requisition flag, not on which id was picked.
            var orderRequisitionId = orderId > 0 ? orderId : requisitionId;

            if (orderRequisitionId > 0)
                results.AddRange(GetMissingOrderTests(orderRequisitionId, tests));

            // Ids of the tests already found in the order or requisition.
            var ids = results.Select(x => x.TestId);

            // Tests not found on the saved order or requisition get defaults from their reference
            // lab link. With ids {12, 15} and an order holding 12, test 12 comes from the order
            // and 15 from the defaults.
            var requisitionTests = tests.Where(x => !ids.Contains(x.Id));

            results.AddRange(GetMissingRequisitionTests(requisitionTests));

            return results;
        }

        /// <summary>
        /// Iterator method, so nothing is queried until the caller enumerates it. A new service is
        /// created and disposed for each test.
        /// </summary>
        private IEnumerable<OrderRequisitionTestInfo> GetMissingRequisitionTests(
            IEnumerable<Test> requisitionTests)
        {
            foreach (var item in requisitionTests)
            {
                using var referenceLabTestService =
                    GlobalConfiguration.Current.Services.Get<IProviderService>()
                        .Create<TestReferenceLabService>();

                // At most one link row per test and reference lab is expected; when there is none
                // or it has no default, value is null.
                var value = referenceLabTestService.GetAll()
                    .Where(x => x.TestId == item.Id && x.ReferenceLaboratoryId == item.ReferenceLab.Id)
                    .SingleOrDefault()?.DefaultBillingType;

                // A null value becomes the enum's zero value through GetValueOrDefault. These rows
                // have no OrderRequisitionId.
                yield return new OrderRequisitionTestInfo()
                {
                    TestId = item.Id,
                    Test = item.Name,
                    ReferenceLab = item.ReferenceLab.Name,
                    BillingType = value.GetValueOrDefault()
                };
            }
        }

        /// <summary>
        /// Get order or requisition tests.
        /// </summary>
        /// <param name="orderRequisitionId">Order or requisition id.</param>
        /// <param name="tests">Tests.</param>
        /// <returns>Order or requisition tests.</returns>
        private IEnumerable<OrderRequisitionTestInfo> GetMissingOrderTests(int orderRequisitionId, IEnumerable<Test> tests)
        {
            // Iterator method with deferred execution, like GetMissingRequisitionTests.
            var testIds = tests.Select(x => x.Id);

            if (!requisition)
            {
                // Loads the order by id and keeps only its tests whose ids were passed in.
                var order = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>()
                    .GetAllEntities().Where(x => x.Id == orderRequisitionId).SingleOrDefault();

                var orderTests = order.Tests.Where(m2m => testIds.Contains(m2m.TestId));

                foreach (var item in orderTests)
                {
                    // The billing type comes from what is stored on the order's test link;
                    // ReferenceLab is null when the test has none.
                    yield return new OrderRequisitionTestInfo()
                    {
                        OrderRequisitionId = orderRequisitionId,
                        TestId = item.TestId,
                        Test = item.Name(),
                        ReferenceLab = item.Test.ReferenceLab?.Name,
                        BillingType = item.ReferenceLabBillingType
                    };
                }
            }
            else
            {
                // Same steps as the order branch, but for a requisition's tests.
                var requisitionEntity = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>()
                    .GetAllEntities().Where(x => x.Id == orderRequisitionId).SingleOrDefault();

                var requisitionTests = requisitionEntity.Tests.Where(test => testIds.Contains(test.TestId));

                foreach (var item in requisitionTests)
                {
                    yield return new OrderRequisitionTestInfo()
                    {
                        OrderRequisitionId = orderRequisitionId,
                        TestId = item.TestId,
                        Test = item.Name(),
                        ReferenceLab = item.Test.ReferenceLab?.Name,
                        BillingType = item.ReferenceLabBillingType
                    };
                }
            }
        }

        /// <summary>
        /// Set Orders Requisitions Payers.
        /// </summary>
        /// <returns>List of payers.</returns>
        private List<PayerDTO> SetOrdersRequisitionsPayers()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<PatientBillingInformationService>())
            {
                // Collects payers from the patient's billing records that have an active payer;
                // Code and Name are both filled with the payer's name.
                var payers = service.GetAllEntities()
                    .Include(x => x.Payer)
                    .Where(x => x.PatientId == patientId && x.PayerId.HasValue && x.Payer.Active)
                    .Select(x => new PayerDTO
                    {
                        Id = x.PayerId!.Value,
                        Code = x.Payer.Name,
                        Name = x.Payer.Name,
                        Active = x.Payer.Active
                    }).ToList();

                // Keeps the first entry for each payer id. A patient with two billing records
                // using payer 7 gets one entry for 7.
                List<PayerDTO> distinctPayers = new();

                foreach (var payer in payers)
                    if (!distinctPayers.Any(x => x.Id == payer.Id))
                        distinctPayers.Add(payer);

                return distinctPayers;
            }
        }

        #endregion Private methods
    }
}
