using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry46))]
    internal partial class InsuranceBillingForm : ScannerForm
    {

        #region Private Fields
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
        private const string OrderDiagnosisButtonName = "barButtonOrderDiagnosis";
        private const string CommentsItemName = "barButtonItemComments";
        private const string AutoModeRecalculateButtonName = "barRecalculateButtonAutoMode";
        private const string MinusItemName = "barButtonItemMinus";
        private const string EditItemName = "barButtonItemEdit";
        private const string MoreOptionsButtonName = "barButtonMoreOptions";
        private const string WaiveChargeItemName = "barButtonItemWaiveCharge";
        private const string PriceListItemName = "barButtonItemPriceList";
        private const string BillingRuleAppliedButtonName = "barButtonBillingRuleApplied";
        private const string DxRulesItemName = "barButtonItemDxRules";
        private const string CancelWaiveChargeItemName = "barButtonItemCancelWaiveCharge";
        private const string PermittedDiagnosisItemName = "barButtonItemPermittedDiagnosis";
        private const string ModifierItemName = "barButtonItemModifier";
        private OrderFeedbackListener cancellationSource;
        private global::System.ComponentModel.IContainer components;
        private global::DevExpress.XtraEditors.PanelControl ordersPanel;
        private global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity chargeGrid2;
        private global::DevExpress.XtraEditors.PanelControl chargesPanel;
        private global::DevExpress.XtraEditors.LabelControl chargesTotalLabel;
        private global::LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity chargeGrid;
        private global::DevExpress.XtraEditors.SimpleButton refreshButton;
        private global::DevExpress.XtraEditors.LabelControl chargeTotalLabel;
        private global::DevExpress.XtraEditors.PanelControl farRightPanel;
        private global::DevExpress.XtraEditors.PanelControl edgePanel;
        private global::DevExpress.XtraEditors.PanelControl filterPanel;
        private global::DevExpress.XtraEditors.PanelControl summaryPanel;
        private global::DevExpress.XtraEditors.PanelControl insurancePanel;
        private global::DevExpress.XtraEditors.PanelControl contentPanel;
        private global::DevExpress.XtraEditors.ProgressBarControl progressBar;
        private global::DevExpress.XtraEditors.LabelControl statusLabel;

        private IGridPresenter<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoiceInsurances;
        private IGridPresenter<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> chargeInsurances;
        private Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, bool> invoiceFilter;
        private Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> chargeFilter;
        private bool updated;
        private Task loadTask;
        private int currentRowHandle;

        private readonly global::MIVITIX.Core.Shared.Enums.BillingStatus DefaultBillingStatus = (global::MIVITIX.Core.Shared.Enums.BillingStatus)127;

        /// <summary>
        /// Array of the editable columns that will be validated when saving the grid
        /// </summary>
        private string[] captions = new[]
        {
            ResourceStrings.GetString2(345166),
            ResourceStrings.GetString2(345215),
            ResourceStrings.GetString2(345258),
            ResourceStrings.GetString2(345303),
            ResourceStrings.GetString2(345352)
        };

        /// <summary>
        /// This dictionary is used as a cache list for the type of the charge when a row is about to be selected, this is done because a particular charge has
        /// a different type of search lookup edit.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit>
            diagnosisLookUpEditors =
                new global::System.Collections.Generic.Dictionary<string, global::DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit>();
        #endregion

        #region Construction
        /// <summary>
        /// Both grids get their presenters before the listener subscribes, so a JobFinished event
        /// can never arrive while invoiceInsurances is still unset.
        /// </summary>
        private InsuranceBillingForm(global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices) {
            this.InitializeComponent();
            this.InitializeInvoiceGrid();
            this.InitializeChargeGrid();
            this.cancellationSource = new OrderFeedbackListener(this);
            this.cancellationSource.JobFinished += this.OnRelayChanged;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns true if some modifications are done on the grid
        /// </summary>
        public bool Updated
        {
            get { return this.updated; }
            private set { this.updated = value; }
        }

        public event global::System.EventHandler<int> RowCountChanged;
        #endregion

        #region Public Methods

        private async global::System.Threading.Tasks.Task SaveInvoicesAsync(global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices) {
            
            this.invoiceInsurances.BindRows(invoices);
        }

        /// <summary>
        /// The form is only built through this factory, because the constructor is private.
        /// </summary>
        public async static global::System.Threading.Tasks.Task<InsuranceBillingForm> CreateAsync(global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices) {
            InsuranceBillingForm form = new InsuranceBillingForm(invoices);
            return form;
        }
        #endregion

        #region Start of Events

        /// <summary>
        /// Every time an update is detected from the order state management this function is going to update the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRelayChanged(object sender, JobFinishedEventArgs e)
        {
            // This runs whenever the listener reports a finished job. The job id is passed on as
            // the invoice id.
            this.OnRowChangedAsync(e.JobId);
        }

        /// <summary>
        /// This is an async void event handler, so the listener that raises the event neither waits
        /// for it nor sees its exceptions.
        /// </summary>
        private async void OnRowChangedAsync(int invoiceId) {

            // The invoice presenter is refilled from the rows selected right now, before listeners
            // hear about the change.
            await this.SaveInvoicesAsync(this.invoiceInsurances.GetSelectedRows3().ToList());

            // Copying the handler to a local first means a subscriber that leaves between the null
            // check and the call cannot cause a null call.
            global::System.EventHandler<int> handler = this.RowCountChanged;
            if (handler != null) {
                handler(this, invoiceId);
            }
        }
        #endregion


        

        #region grdChargeInsurance Initialization

        private async global::System.Threading.Tasks.Task RefreshRowsAsync(global::System.Collections.Generic.IEnumerable<int> ids) {
            await this.ReloadRowsAsync(ids);
        }

        /// <summary>
        /// Returns true if one of the selected invoice insurances has the given id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool HasInsuranceFor(int id) {
            // Only the rows currently selected are checked, so an invoice that is loaded but not
            // selected gives false.
            return this.invoiceInsurances.GetSelectedRows3().Any<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO>(_ =>
                _.Id == id);
        }

        /// <summary>
        /// Reloads a single invoice insurance row
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private global::System.Threading.Tasks.Task RefreshRowAsync(int id) {
             return ReloadRowsAsync(new[] { id });
        }

        private async global::System.Threading.Tasks.Task ReloadRowsAsync(global::System.Collections.Generic.IEnumerable<int> ids) {

            int[] idArray = ids.ToArray<int>();

            // An empty id set returns here, so nothing is fetched, nothing is sent to the service
            // and the grid is not redrawn.
            if (global::System.Linq.Enumerable.Count(idArray) == 0) {
                return;
            }

            global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> insurances = await this.FetchInvoiceInsurancesAsync(idArray);
            // The rows go to the service before they are shown, so the grid displays the same list
            // that was just sent.
            global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                                             .Create<global::MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>()
                                                                             .UpdateInvoicesInsurance(insurances);

            this.ShowInvoiceInsurances(insurances);
        }
        
        private async global::System.Threading.Tasks.Task LoadChargesAsync(global::System.Collections.Generic.IList<int> ids)  {

            // A blank or whitespace payer never matches. Any other payer is compared with the
            // resource string, ignoring case.
            Func<global::MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices.InvoiceInsurance, bool> payerFilter = (_) =>
                {
                    string payer = ResourceStrings.GetString2(207863);
                    return !string.IsNullOrWhiteSpace(_.Payer) && payer.Equals(_.Payer, StringComparison.OrdinalIgnoreCase);
                };

            var invoices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                                                                         .Create<global::MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>()
                                                                                         .UpdateCardiologyInvoices(ids.ToArray(), payerFilter);

            this.ShowInvoiceInsurances(invoices);
        }

        private async global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO>> FetchInvoiceInsurancesAsync(global::System.Collections.Generic.IList<int> ids) {
            
            global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> selected = this.invoiceInsurances.GetSelectedRows3();

            // Only rows that are selected in the invoice grid can be reloaded, so an id with no
            // selected row is dropped. For ids {3, 5} with rows 3 and 7 selected, only row 3 goes
            // on.
            IEnumerable<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> matching = selected.Where(_ =>
                ids.Any(id => id == _.Id));
            var matchingList = matching.ToList();
            
            // The matching rows then pass through FilterInsurances, so a selected row can still be
            // left out if its closed case monitor rules it out.
            return this.FilterInsurances(matchingList).ToList();
        }

        /// <summary>
        /// Saves the edited invoice insurances and records an audit of the remittances
        /// </summary>
        /// <returns></returns>
        private async Task SaveChangesAsync(global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices) {

            // One audit covers the whole batch. It is keyed by the order of the first invoice, and
            // an invoice with no OrderId gives order id 0 through GetValueOrDefault.
            global::MIVITIX.Core.Domain.Data.Entities.Administration.Audit.BanagerAudit audit = new global::MIVITIX.Core.Domain.Data.Entities.Administration.Audit.BanagerAudit(global::MIVITIX.Core.Shared.Enums.AuditScope.ChargeInsurance, new global::MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order() { Id = invoices.FirstOrDefault().OrderId.GetValueOrDefault()}.Id, 1,
                global::MIVITIX.Core.Shared.Enums.AuditActionType.TransactionTypeChange,
                "Manuel cambio de Remittance");

            foreach (var invoice in invoices)
            {
                // Each invoice adds one detail that records its remittance as text, so the audit
                // keeps a value for every row saved in this call.
                audit.Details.Add(new
                global::MIVITIX.Core.Domain.Data.Entities.Administration.Audit.BanagerAuditDetail(new global::MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices.InvoiceInsuranceId()
                { Id = invoice.Id.Value },
                    new global::MIVITIX.Core.Domain.Data.Entities.Administration.Audit.BanagerAuditAttribute(ResourceStrings.GetString2(207993), $"{invoice.Remittance}"), global::MIVITIX.Core.Domain.Data.Entities.Automation.AutomationRule.SourceType.Web));
            }


            // The service calls run on a worker thread so the form stays responsive. The invoices
            // are updated before the audit is inserted.
            Task t1 = Task.Run(() =>
            {
                global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<global::MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>()
                        .UpdateInvoicesInsurance(invoices);
                global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<AuditService>()
                        .InsertAudits(audit);
                return Task.CompletedTask;
            });
            await t1;
        }

        private IEnumerable<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> FilterInsurances(global::System.Collections.Generic.List<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> insurances) {
            
            // An empty list is handed back as it is, without building a filtered copy.
            if (!insurances.Any()) {
                return insurances;
            }

            // A row is kept when it has no closed case monitor, or when its monitor's charge
            // status is PartiallyCompleted. Every other status drops the row.
            return insurances.Where(_ =>
              _.ClosedCaseMonitor == null || _.ClosedCaseMonitor.ChargeStatus == global::MIVITIX.Core.Shared.Enums.WorkflowStatus.PartiallyCompleted).ToList();
        }

        #endregion

        #region grdInvoice Initialization
        private void InitializeInvoiceGrid() {
            // The invoice presenter is built on chargeGrid, and the charge presenter is built on
            // chargeGrid2 below.
            this.invoiceInsurances = this.chargeGrid.CreateGridBuilder<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO>(this.BuildInvoiceInsuranceGrid);

            // Initialize the Missing Amount Reason
            var missingTypes = EnumItem.GetEnumItems<global::MIVITIX.Core.DataTransferObjects.Billing.Enums.MissingTypes>();
            // The missing type values feed the editor at index 0 of the grid.
            this.chargeGrid.SetRepositoryItems(missingTypes, 0);

            this.chargeGrid.RowSelected += this.OnRowSelectedAsync;

            this.chargeGrid.ValueChanged += this.MissingTypeChanged;
            this.chargeGrid.DataChanged += this.HandleGridDataChanged;
        }

        private void OnRowIndicatorCustomDraw(object sender, global::DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
            RowIndicatorContext context = new RowIndicatorContext();
            context.rowArgs = e;
            // Only the row indicator cell of a real data row is drawn. Negative row handles, such
            // as group rows, are skipped.
            if (!context.rowArgs.Info.IsRowIndicator || context.rowArgs.RowHandle < 0) {
                return;
            }
            (sender as global::DevExpress.XtraGrid.Views.Grid.GridView).EnsureRowLoaded(context.rowArgs.RowHandle, new global::DevExpress.Data.OperationCompleted(context.SetRowIndicatorImage));
        }
        #endregion

        #region grdCharges Initialization

        private System.Collections.Generic.List<global::MIVITIX.Core.DataTransferObjects.Billing.ModifierDTO> modifiers;
        /// <summary>
        /// Sets up the charge grid
        /// </summary>
        private void InitializeChargeGrid() {

            var activePhysicians = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                .Create<global::MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService>().GetAllEntities().Where(x => x.Active);

            // Modifiers are read once here. Changes made later are not seen until a new form is
            // created.
            modifiers = this.GetActiveModifiers().ToList();

            this.chargeInsurances = this.chargeGrid2.CreateGridBuilder<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>(this.BuildChargeInsuranceGrid);

            // Charge cells get their editors per row from HandleCustomRowCellEdit, so different
            // charges can use different lookups.
            this.chargeGrid2.CustomRowCellEdit += new global::DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.HandleCustomRowCellEdit);

            var chargesFilters = EnumItem.GetEnumItems<global::LIS.Express.Forms.Billing.Enums.ChargesFilters>();
            this.chargeGrid2.SetRepositoryItems(chargesFilters, 0);

            this.chargeGrid2.RowSelected += OnChargeRowSelected;

            // Hook the edit value changed event
            this.chargeGrid2.ValueChanged += ChargesFilterChanged;

            this.chargeGrid2.Reload += OnViewLoadedAsync;

            // Column filters are applied last, after the presenter and all handlers are in place.
            this.ApplyColumnFilters();
        }
        #endregion
    }
}
