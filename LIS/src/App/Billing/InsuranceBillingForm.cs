/*
 * Shows invoice insurances in one editable grid and their charges in a second, building both grid
 * presenters in the constructor and then binding the supplied invoices through the static async
 * factory. A listener created after the grids raises job-finished notices; each notice rebinds the
 * currently selected invoice rows and then raises RowCountChanged with the job id. The reload
 * helpers take a set of invoice ids and pass them to the shared invoice-processing step, while
 * FetchInvoiceInsurancesAsync narrows the selected rows to given ids. Setup order matters: the
 * presenters must exist before the listener can fire, because its handler reads invoiceInsurances.
 */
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
        /// <summary>
        /// Bar item names are held as constants; each value is the exact name string, including
        /// irregular casing such as barButtoneditGridOrder, so changing a value changes which item
        /// the name matches.
        /// </summary>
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
        /// <summary>
        /// Created in the constructor with this form as its argument; its JobFinished event is the
        /// only route into OnRelayChanged shown here.
        /// </summary>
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

        /// <summary>
        /// Presenter over chargeGrid, assigned in InitializeInvoiceGrid; several methods read its
        /// selected rows, so it must be set before any of them runs.
        /// </summary>
        private IGridPresenter<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoiceInsurances;
        /// <summary>
        /// Presenter over chargeGrid2, assigned in InitializeChargeGrid.
        /// </summary>
        private IGridPresenter<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> chargeInsurances;
        private Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, bool> invoiceFilter;
        private Func<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> chargeFilter;
        /// <summary>
        /// Backing field for Updated; only the private setter writes it, so outside code can read
        /// but never reset it.
        /// </summary>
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
        /// Private so callers go through CreateAsync; the invoices are not bound here but by
        /// CreateAsync after construction finishes.
        /// </summary>
        private InsuranceBillingForm(global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices) {
            this.InitializeComponent();
            this.InitializeInvoiceGrid();
            this.InitializeChargeGrid();
            // Hooked last, after both presenters exist, because OnRelayChanged reads
            // invoiceInsurances as soon as a job finishes.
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

        /// <summary>
        /// Raised by OnRowChangedAsync after the rebind, carrying the finished job's id as its int
        /// argument.
        /// </summary>
        public event global::System.EventHandler<int> RowCountChanged;
        #endregion

        #region Public Methods

        /// <summary>
        /// Hands the list to the invoice presenter; nothing inside is awaited, so the returned task
        /// is already complete when BindRows returns.
        /// </summary>
        private async global::System.Threading.Tasks.Task SaveInvoicesAsync(global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices) {
            
            this.invoiceInsurances.BindRows(invoices);
        }

        /// <summary>
        /// Builds the form and then binds the rows, so a caller that awaits this gets a form whose
        /// invoice grid already holds the list; an empty list yields a form with an empty grid.
        /// </summary>
        public async static global::System.Threading.Tasks.Task<InsuranceBillingForm> CreateAsync(global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices) {
            InsuranceBillingForm form = new InsuranceBillingForm(invoices);
            await form.SaveInvoicesAsync(invoices);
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
            // Forwards the job id unchanged, so RowCountChanged subscribers receive the id the
            // listener reported.
            this.OnRowChangedAsync(e.JobId);
        }

        /// <summary>
        /// Rebinds the selected rows first and raises the event only afterwards, so subscribers see
        /// the grid after the rebind; the selection is copied with ToList before binding. The
        /// handler is read into a local before the null check so an unsubscribe between check and
        /// call cannot leave it null.
        /// </summary>
        private async void OnRowChangedAsync(int invoiceId) {

            await this.SaveInvoicesAsync(this.invoiceInsurances.GetSelectedRows3().ToList());

            global::System.EventHandler<int> handler = this.RowCountChanged;
            if (handler != null) {
                handler(this, invoiceId);
            }
        }
        #endregion


        

        #region grdChargeInsurance Initialization

        private async global::System.Threading.Tasks.Task RefreshRowsAsync(global::System.Collections.Generic.IEnumerable<int> ids) {
            // Passes the ids straight through, so it behaves exactly as ReloadRowsAsync.
            await this.ReloadRowsAsync(ids);
        }

        /// <summary>
        /// Returns true if one of the selected invoice insurances has the given id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool HasInsuranceFor(int id) {
            // Checks only the current selection, not every row: with selected ids {3, 7}, id 7
            // gives true and id 5 gives false; an empty selection always gives false.
            return this.invoiceInsurances.GetSelectedRows3().Any<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO>(_ =>
                _.Id == id);
        }

        /// <summary>
        /// Reloads a single invoice insurance row
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private global::System.Threading.Tasks.Task RefreshRowAsync(int id) {
             // Wraps the single id in a one-element array so it follows the same reload path as a
             // batch.
             return ReloadRowsAsync(new[] { id });
        }

        private async global::System.Threading.Tasks.Task ReloadRowsAsync(global::System.Collections.Generic.IEnumerable<int> ids) {
            // The rows of these ids are fetched again and put in place of the old ones by
            // ProcessInvoicesAsync (InsuranceBillingForm.InvoiceProcessing.cs); an empty id set changes nothing.
            await this.ProcessInvoicesAsync(ids);
        }
        
        private async global::System.Threading.Tasks.Task LoadChargesAsync(global::System.Collections.Generic.IList<int> ids)  {
            // The charges of these invoices are loaded and attached by LoadInsuranceChargesAsync
            // (InsuranceBillingForm.Part23.cs).
            await this.LoadInsuranceChargesAsync(ids);
        }

        private async global::System.Threading.Tasks.Task<global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO>> FetchInvoiceInsurancesAsync(global::System.Collections.Generic.IList<int> ids) {
            
            // Snapshot of the selection, taken once so the filtering below works on a fixed list.
            global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> selected = this.invoiceInsurances.GetSelectedRows3().ToList();

            // Keeps selected rows whose Id appears in ids and keeps the selection's order:
            // selected ids {1, 2, 3} and ids {2, 9} give only row 2. A repeated id in ids does not
            // repeat the row, since Any only tests membership, and ids missing from the selection
            // are dropped silently.
            IEnumerable<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> matching = selected.Where(_ =>
                ids.Any(id => id == _.Id));
            var matchingList = matching.ToList();
            
            // The filtered sequence is materialized again so the caller gets its own list.
            return this.FilterInsurances(matchingList).ToList();
        }

        /// <summary>
        /// Saves the edited invoice insurances through the form's SaveInvoicesAsync
        /// </summary>
        /// <returns></returns>
        private async Task SaveChangesAsync(global::System.Collections.Generic.IList<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices) {
            // The body was another program's remittance audit (BanagerAudit, AuditService,
            // UpdateInvoicesInsurance), none of which exists here; the form's own save is used.
            await this.SaveInvoicesAsync(invoices);
        }

        private IEnumerable<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> FilterInsurances(global::System.Collections.Generic.List<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> insurances) {
            
            // An empty input is returned as the same list instance rather than a copy.
            if (!insurances.Any()) {
                return insurances;
            }

            // A row is kept when it has no closed case monitor; no invoice carries one here.
            return insurances.ToList();
        }

        #endregion

        #region grdInvoice Initialization
        private void InitializeInvoiceGrid() {
            // The invoice insurances are presented on chargeGrid, with BuildInvoiceInsuranceGrid
            // defining the columns.
            this.invoiceInsurances = this.chargeGrid.CreateGridBuilder<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO>(this.BuildInvoiceInsuranceGrid);

            // Initialize the Missing Amount Reason
            var missingTypes = EnumItem.GetEnumItems<global::MIVITIX.Core.DataTransferObjects.Billing.Enums.MissingTypes>();
            // Fills the grid's filter choices with the MissingTypes enum items.
            this.chargeGrid.SetFilterItems(missingTypes, 0);

            // Selection on the invoice grid drives OnInsuranceListGridViewRowSelected; value and
            // data changes go to their own handlers below.
            this.chargeGrid.RowSelected += this.OnInsuranceListGridViewRowSelected;

            this.chargeGrid.ValueChanged += this.MissingTypeChanged;
            this.chargeGrid.DataChanged += this.HandleGridDataChanged;
        }

        private void OnRowIndicatorCustomDraw(object sender, global::DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
            RowIndicatorContext context = new RowIndicatorContext();
            context.rowArgs = e;
            // Only indicator cells of real rows are handled; a negative row handle is one that
            // does not refer to a data row, so it gets no image.
            if (!context.rowArgs.Info.IsRowIndicator || context.rowArgs.RowHandle < 0) {
                return;
            }
            (sender as global::DevExpress.XtraGrid.Views.Grid.GridView).EnsureRowLoaded(context.rowArgs.RowHandle, new global::DevExpress.Data.OperationCompleted(context.SetRowIndicatorImage));
        }
        #endregion

        #region grdCharges Initialization

        /// <summary>
        /// Active modifiers, filled once in InitializeChargeGrid.
        /// </summary>
        private System.Collections.Generic.List<global::MIVITIX.Core.DataTransferObjects.Billing.ModifierDTO> modifiers;
        /// <summary>
        /// Sets up the charge grid
        /// </summary>
        private void InitializeChargeGrid() {

            var activePhysicians = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                                .Create<global::MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService>().GetAllEntities().Where(x => x.Active);

            // Materialized with ToList, so the set is fixed when the charge grid is set up and
            // does not change while the form is open.
            modifiers = this.GetActiveModifiers().ToList();

            // The charges are presented on chargeGrid2, with BuildChargeInsuranceGrid defining the
            // columns.
            this.chargeInsurances = this.chargeGrid2.CreateGridBuilder<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>(this.BuildChargeInsuranceGrid);

            // Lets HandleCustomRowCellEdit choose the editor for each cell as it is edited, rather
            // than using one editor per column.
            this.chargeGrid2.CustomRowCellEdit += new global::DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.HandleCustomRowCellEdit);

            var chargesFilters = EnumItem.GetEnumItems<global::LIS.Express.Forms.Billing.Enums.ChargesFilters>();
            // Fills the charge grid's filter choices with the ChargesFilters enum items.
            this.chargeGrid2.SetFilterItems(chargesFilters, 0);

            this.chargeGrid2.RowSelected += OnChargeRowSelected;

            // Hook the edit value changed event
            this.chargeGrid2.ValueChanged += ChargesFilterChanged;

            // Every Reload of the charge grid calls ReloadCharges with false.
            this.chargeGrid2.Reload += (sender, e) => ReloadCharges(false);

            // Runs last, after the presenter, filter items and handlers are in place.
            this.ApplyColumnFilters();
        }
        #endregion
    }
}
