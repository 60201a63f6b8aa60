/*
 * Builds a billing screen that lists the patients with per diem charges for one client and date
 * range, shows their charges in a second grid, and turns them into an invoice. A search copies the
 * client lookup and both date pickers into the _clientId, _fromDate and _toDate fields, fetches
 * patients on a worker thread and binds them to the upper grid. Selection in that grid fills the
 * lower charge grid and turns the invoice button and bar items on or off. Invoicing and charge
 * removal call services in background tasks, then filter or reload the grids and run both
 * selection handlers again so the buttons match what is left. A second constructor shows an
 * existing per diem with the search, invoice, cleaner and comment buttons hidden and the client
 * lookup disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Form to create invoices for per diem charges
    /// </summary>
    [Area(typeof(LocaleEntry44))]
    internal class PerDiemInvoiceForm : ScannerForm
    {
        /// <summary>
        /// Presenter built over _patientResultGridEdit in InitializePatientGrid; its rows are the
        /// patients an invoice is created from.
        /// </summary>
        private IGridPresenter<PatientPerDiemDTO> _patientGrid;
        /// <summary>
        /// Presenter built over _patientPerDiemChargeGridEdit; its rows are always taken from the
        /// patients' PatientPerDiemCharges in OnPatientRowSelected.
        /// </summary>
        private IGridPresenter<PatientPerDiemChargeDTO> _chargeGrid;
        /// <summary>
        /// Search values set by SetSearchParameters or copied from the controls by
        /// ReadSearchParameters; they stay null until then, and the load and invoice paths read
        /// them with .Value.
        /// </summary>
        private int? _clientId;
        private DateTime? _fromDate;
        private DateTime? _toDate;
        /// <summary>
        /// Set only by the per diem constructor; the selection handlers check it to keep invoicing
        /// and the removal bar items off.
        /// </summary>
        private readonly bool _isReadOnly;
        /// <summary>
        /// Created in Initialize, kept open for the form's lifetime and disposed in Dispose.
        /// </summary>
        private ClientService _clientService;
        private const string RemoveButtonName = "barButtonRemove";
        private const string EditPatientButtonName = "barButtonEditPatient";
        private const string RemovePerDiemButtonName = "barButtonIRemovePerDiem";
        private const string PerDiemKey = "PerDiem";
        private IContainer components;
        private PanelControl _topPanel;
        private PanelControl _patientPanel;
        private PanelControl _chargePanel;
        private SearchLookUpControl _clientSearchLookUpEdit;
        private LabelControl _labelClient;
        private GroupControl _newGroupControl;
        private LabelControl _labelFrom;
        private DateTimeSelector _fromDateEdit;
        private SimpleButton _searchButton;
        private LabelControl _labelTo;
        private DateTimeSelector _toDateEdit;
        private SimpleButton _btnInvoice;
        private ExpressGridEditEntity _patientResultGridEdit;
        private ExpressGridEditEntity _patientPerDiemChargeGridEdit;
        private SimpleButton commentsEditor;
        private SimpleButton _cleanerButton;
        /// <summary>
        /// Formatted comment text sent to the invoice service; an empty string means no comment was
        /// entered, which OnCommentsClick tests for.
        /// </summary>
        private string _textComments = string.Empty;

        public PerDiemInvoiceForm()
        {
            InitializeComponent();
            // Initialize must run after InitializeComponent, because it binds the lookup and both
            // grids to the controls InitializeComponent creates.
            Initialize();
        }

        /// <summary>
        /// Opens the form read-only for an existing per diem
        /// </summary>
        public PerDiemInvoiceForm(int perDiemId)
        {
            InitializeComponent();
            Initialize();
            // Set here and not in Initialize, because the default constructor shares Initialize
            // and has to stay editable.
            _isReadOnly = true;
            _cleanerButton.Visible = _btnInvoice.Visible = false;
            commentsEditor.Visible = false;
            _searchButton.Visible = false;
            _clientSearchLookUpEdit.Enabled = false;
            // A new service is created for this call and the using block disposes it once the
            // patients are bound.
            using (InvoicePerDiemService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemService>())
            {
                IList<PatientPerDiemDTO> patients = service.GetPatientDtoById(perDiemId);
                // An empty result makes FirstOrDefault return null, and SetPatientDates then
                // passes null to both pickers.
                SetPatientDates(patients.FirstOrDefault());
                _patientGrid.BindRows(patients);
                _patientGrid.SetReadOnly(true);
                // Starting with nothing selected leaves the charge grid empty until the user
                // selects patient rows.
                _patientResultGridEdit.UnSelectAllRow();
            }
        }

        /// <summary>
        /// Creates the form for a per diem configuration and loads its patients
        /// </summary>
        public static async Task<PerDiemInvoiceForm> CreateForConfigAsync(CreateConfigPerDiemDTO config)
        {
            PerDiemInvoiceForm form = new PerDiemInvoiceForm();
            // ClientId.Value throws InvalidOperationException when the config has no client.
            // LoadPatientsAsync reads the search values back from the controls, so what this sets
            // only lasts if the controls keep it.
            form.SetSearchParameters(config.ClientId.Value, config.StartDate, config.EndDate);
            await form.LoadPatientsAsync();
            return form;
        }

        /// <summary>
        /// The SetSearchParameters method
        /// </summary>
        private void SetSearchParameters(int clientId, DateTime startDate, DateTime endDate)
        {
            _clientId = clientId;
            _fromDate = startDate;
            _toDate = endDate;
            // The controls are filled as well as the fields, because ReadSearchParameters later
            // overwrites the fields from these controls.
            _clientSearchLookUpEdit.SelectedId = _clientId;
            _fromDateEdit.Value = startDate;
            _toDateEdit.Value = endDate;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call covers the case where no designer components container
                // was created.
                components?.Dispose();
            }
            base.Dispose(disposing);
            _clientService.Dispose();
        }

        /// <summary>
        /// Shows the dates of the per diem
        /// </summary>
        private void SetPatientDates(PatientPerDiemDTO patientPerDiem)
        {
            // The null-conditional access turns a missing per diem into null dates for both
            // pickers.
            _fromDateEdit.Value = patientPerDiem?.StartDate;
            _toDateEdit.Value = patientPerDiem?.EndDate;
        }

        /// <summary>
        /// The Initialize method
        /// </summary>
        private void Initialize()
        {
            // The client service has to exist before LoadClients queries it.
            _clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>();
            LoadClients();
            InitializePatientGrid();
            InitializeChargeGrid();
            DateTime now = DateTime.Now;
            // The default range is the current day: run at 14:30, the pickers get 00:00:00 and
            // 23:59:00 of that same date.
            _fromDateEdit.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            _toDateEdit.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 0);
        }

        /// <summary>
        /// Loads the clients into the client search
        /// </summary>
        private async void LoadClients()
        {
            // GetAll returns a query that is handed to the lookup, which reads it in LoadAsync.
            IQueryable<ClientDTO> clients = _clientService.GetAll();
            _clientSearchLookUpEdit.SetFormType(typeof(ClientEditForm)).BindList<ClientDTO>(editor => editor
                .SetSource(clients, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code, null, null, null, null)
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            _clientSearchLookUpEdit.Delete();
            // The method is async void, so the constructor goes on before this await completes;
            // the ValueChanged handler is attached only afterwards, so loading does not turn the
            // search controls on or off.
            await _clientSearchLookUpEdit.LoadAsync();
            _clientSearchLookUpEdit.ValueChanged += OnClientValueChanged;
            _clientSearchLookUpEdit.HideThirdButton();
        }

        private void InitializePatientGrid()
        {
            // SetupPatientGrid is passed as the setup callback that sets the grid's columns and
            // bar items.
            _patientGrid = _patientResultGridEdit.CreateGridBuilder<PatientPerDiemDTO>(SetupPatientGrid);
            _patientResultGridEdit.RowSelected += OnPatientRowSelected;
        }

        private void InitializeChargeGrid()
        {
            _chargeGrid = _patientPerDiemChargeGridEdit.CreateGridBuilder<PatientPerDiemChargeDTO>(SetupChargeGrid);
            _patientPerDiemChargeGridEdit.RowSelected += OnChargeRowSelected;
        }

        /// <summary>
        /// Loads the patients of the current search without waiting
        /// </summary>
        private void ReloadPatients()
        {
            // Returns without querying when any search value is missing, for example after
            // ResetSearch has cleared the client.
            if (!_clientId.HasValue || !_fromDate.HasValue || !_toDate.HasValue) return;
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
            // The query runs on the calling thread, which waits while the splash is shown.
            using (InvoicePerDiemService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemService>())
            {
                // Both grids are cleared, because the charges on screen belong to patients that
                // are about to be replaced.
                _patientResultGridEdit.Clear();
                _patientPerDiemChargeGridEdit.Clear();
                IList<PatientPerDiemDTO> patients = service.GetPatientDto(_clientId.Value, _fromDate.Value, _toDate.Value);
                _patientGrid.BindRows(patients);
                _patientGrid.SetReadOnly(true);
                _patientResultGridEdit.UnSelectAllRow();
            }
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// The user selects a client in the client search
        /// </summary>
        private void OnClientValueChanged(object sender, EventArgs e)
        {
            bool hasClient = _clientSearchLookUpEdit.SelectedId.HasValue;
            _searchButton.Enabled = hasClient;
            commentsEditor.Enabled = hasClient;
            _newGroupControl.Enabled = hasClient;
        }

        /// <summary>
        /// The user selects rows in the patient grid
        /// </summary>
        private void OnPatientRowSelected(object sender, RowselectedEventArgs e)
        {
            // Invoicing needs an editable form and at least one selected patient row: a RowCount
            // of 0, or _isReadOnly, disables the button.
            _btnInvoice.Enabled = !_isReadOnly && !(e.RowCount < 1);
            // The names match the bar items added in SetupPatientGrid: the edit-patient item
            // appears whenever a row is selected, even in read-only mode, while the remove item
            // also needs an editable form.
            _patientGrid.SetColumnsVisibility(e.RowCount >= 1, new[] { ResourceStrings.GetString2(215375) });
            bool canRemove = !_isReadOnly && e.RowCount >= 1;
            _patientGrid.SetColumnsVisibility(canRemove, new[] { ResourceStrings.GetString2(336206) });
            if (e.RowCount > 0)
            {
                // Charges from every row GetRows returns are flattened into a single list, so the
                // charge grid shows the charges of all those patients together.
                List<PatientPerDiemChargeDTO> charges = _patientGrid.GetRows().SelectMany(x => x.PatientPerDiemCharges).ToList();
                _chargeGrid.BindRows(charges);
                _chargeGrid.SetReadOnly(true);
                _patientPerDiemChargeGridEdit.UnSelectAllRow();
                return;
            }
            // With no patient selected, the charge grid is emptied.
            _patientPerDiemChargeGridEdit.Clear();
        }

        /// <summary>
        /// The user selects rows in the charge grid
        /// </summary>
        private void OnChargeRowSelected(object sender, RowselectedEventArgs e)
        {
            // The as cast turns a list of any other type into null, and a null list counts as
            // having no charges.
            IEnumerable<PatientPerDiemChargeDTO> charges = e.ListDto as IEnumerable<PatientPerDiemChargeDTO>;
            // One matching charge is enough to hide removal: with three selected charges and one
            // of them of the matching type, hasMatchingCharge is true.
            bool hasMatchingCharge = (charges ?? Enumerable.Empty<PatientPerDiemChargeDTO>()).ToList().Any(x => x.ChargeType == ResourceStrings.GetString2(412599));
            // The name matches the remove bar item added in SetupChargeGrid; it shows only for an
            // editable form with selected rows and no matching charge.
            _chargeGrid.SetColumnsVisibility(!_isReadOnly && !hasMatchingCharge && !(e.RowCount < 1), new[] { ResourceStrings.GetString2(348022) });
        }

        /// <summary>
        /// Updates the buttons of both grids on the UI thread
        /// </summary>
        private void RefreshSelectionState()
        {
            // Runs both selection handlers again after background work, so the invoice button and
            // bar items reflect the grids as they are now.
            InvokeOnUiThread3(RaiseSelectionEvents);
        }

        /// <summary>
        /// The user clicks on the search button
        /// </summary>
        private async void OnSearchClick(object sender, EventArgs e)
        {
            // Does nothing until a client is selected, so the .Value reads in LoadPatientsAsync
            // get a client id.
            if (!_clientSearchLookUpEdit.SelectedId.HasValue) return;
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
            // The splash stays up for the whole asynchronous load and closes only after the rows
            // are bound.
            await LoadPatientsAsync();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Loads the patients of the selected client and dates
        /// </summary>
        private async Task LoadPatientsAsync()
        {
            // Copies the control values into the fields first; the .Value reads below throw
            // InvalidOperationException if the client or a date is empty.
            ReadSearchParameters();
            _patientResultGridEdit.Clear();
            // The fetch runs on a worker thread, and the grid is bound only after it completes.
            List<PatientPerDiemDTO> patients = await FetchPatientsAsync(_clientId.Value, _fromDate.Value, _toDate.Value);
            _patientGrid.BindRows(patients);
            _patientGrid.SetReadOnly(true);
            _patientResultGridEdit.UnSelectAllRow();
        }

        private Task<List<PatientPerDiemDTO>> FetchPatientsAsync(int clientId, DateTime fromDate, DateTime toDate)
        {
            // Task.Run moves the service call off the calling thread; only the ids and dates are
            // captured, not any control.
            return Task.Run(() =>
            {
                using (InvoicePerDiemServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemServices>())
                {
                    // ToList runs the query inside the using block, before the service is
                    // disposed.
                    return service.GetPatientPerDiem(clientId, fromDate, toDate).ToList();
                }
            });
        }

        /// <summary>
        /// The user removes the patients from the grid
        /// </summary>
        private void OnRemovePatientsClick(object sender, ItemClickEventArgs e)
        {
            // Collects the ids GetRowIds returns and gives FilterRows a predicate matching them,
            // then clears the selection and the charge grid, whose charges came from those rows.
            List<int> selectedIds = _patientGrid.GetRowIds().ToList();
            _patientGrid.FilterRows(x => selectedIds.Contains(x.Id));
            _patientResultGridEdit.UnSelectAllRow();
            _patientPerDiemChargeGridEdit.Clear();
        }

        /// <summary>
        /// The user opens the patients for editing
        /// </summary>
        private void OnEditPatientClick(object sender, ItemClickEventArgs e)
        {
            // A HashSet holds the ids so the PatientForm predicate can check whether an id is
            // included in constant time.
            HashSet<int> patientIds = new HashSet<int>(_patientGrid.GetRows().Select(x => x.Id));
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Locked);
            // The splash closes once PatientForm is built; the dialog is shown modally and the
            // using block disposes it after it closes.
            using (PatientForm patientForm = new PatientForm(x => patientIds.Contains(x.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
            }
        }

        /// <summary>
        /// The user clicks on the create invoice button
        /// </summary>
        private async void OnCreateInvoiceClick(object sender, EventArgs e)
        {
            // The splash is shown even in read-only mode; the guard below only skips the invoicing
            // work.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
            if (!_isReadOnly)
            {
                // The invoice button and the charge removal item are turned off before the task
                // starts, so neither can act on rows that are being invoiced.
                _btnInvoice.Enabled = false;
                _chargeGrid.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(348022) });
                List<PatientPerDiemDTO> patients = _patientGrid.GetRows().ToList();
                // Values are copied into locals before Task.Run, but CreateInvoice still reads
                // _fromDate and _toDate from the worker thread.
                int clientId = _clientId.Value;
                List<int> patientIds = patients.Select(x => x.Id).ToList();
                // Enum.GetName returns the member name, so charges whose ChargeType text equals
                // Interest_Late_Charge are left out of the status and order updates, although
                // their patients still go to the invoice service.
                List<PatientPerDiemChargeDTO> charges = patients.SelectMany(x => x.PatientPerDiemCharges).Where(x => x.ChargeType != Enum.GetName(typeof(BillingCharge), BillingCharge.Interest_Late_Charge)).ToList();
                // These are lazy projections over the list built above and are enumerated inside
                // CreateInvoice; an order id appears once for every charge on that order.
                IEnumerable<int> chargeIds = charges.Select(x => x.Id);
                IEnumerable<int> billingOrderIds = charges.Select(x => x.OrderId);
                await Task.Run(() => CreateInvoice(patients, clientId, chargeIds, billingOrderIds));
                // After the invoice is created, the invoiced patient ids are passed to FilterRows,
                // and the selection and the charge grid are reset.
                _patientGrid.FilterRows(x => patientIds.Contains(x.Id));
                _patientResultGridEdit.UnSelectAllRow();
                _patientPerDiemChargeGridEdit.Clear();
                RefreshSelectionState();
            }
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Creates the invoice and updates the charges and the orders
        /// </summary>
        private void CreateInvoice(List<PatientPerDiemDTO> patients, int clientId, IEnumerable<int> chargeIds, IEnumerable<int> billingOrderIds)
        {
            using (InvoicePerDiemService invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemService>())
            using (InvoiceChargeServices chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceChargeServices>())
            using (BillingOrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // The steps run in this order: the invoice is created from every patient, then
                // only the filtered charge ids are marked Invoiced, then the billing status of
                // their orders is updated.
                invoiceService.CreateInvoice(patients, _fromDate.Value, _toDate.Value, _textComments, UserAuthenticator.CurrentUserId, clientId);
                chargeService.UpdateStatusByPerDiem(chargeIds, BillingChargeStatus.Invoiced);
                orderService.UpdateBillingStatus(billingOrderIds);
            }
        }

        /// <summary>
        /// The user removes the per diem charges
        /// </summary>
        private async void OnRemoveChargesClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Locked);
            // Every row GetRows returns is sent for deletion.
            List<PatientPerDiemChargeDTO> charges = _chargeGrid.GetRows().ToList();
            // DeleteCharges returns the order ids it touched, and the second task passes them to
            // UpdateBillingStatus; the two tasks run one after the other.
            IList<int> orderIds = await Task.Run(() => DeleteCharges(charges));
            await Task.Run(() => UpdateBillingStatus(orderIds));
            // The splash is closed before ReloadPatients, which shows and closes its own splash
            // around a blocking query.
            SplashHelper.CloseSplash(true);
            ReloadPatients();
            RefreshSelectionState();
        }

        private static IList<int> DeleteCharges(List<PatientPerDiemChargeDTO> charges)
        {
            // Static and uses no form state, so it can run inside Task.Run; the service lives only
            // for this call.
            using (PerDiemService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PerDiemService>())
            {
                return service.DeleteChargePerDiem(charges);
            }
        }

        private static void UpdateBillingStatus(IList<int> orderIds)
        {
            // Static like DeleteCharges, with a new service that is disposed as soon as the update
            // returns.
            using (BillingOrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                service.UpdateBillingStatus(orderIds);
            }
        }

        /// <summary>
        /// The user clicks on the comments button
        /// </summary>
        private void OnCommentsClick(object sender, EventArgs e)
        {
            // The splash covers building the dialog and closes just before the dialog is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);
            CommentDialog commentDialog = new CommentDialog();
            commentDialog.SetCommentType(TypeComment.Comment);
            commentDialog.SetTitle(ResourceStrings.GetString2(348069));
            // The dialog opens with the current comment, so editing starts from what was already
            // entered.
            commentDialog.SetFormattedText(_textComments);
            SplashHelper.CloseSplash(true);

            // A cancel with no stored comment clears the dialog and leaves _textComments empty; in
            // every other case, including a cancel while a comment exists, the dialog's text is
            // read back into _textComments.
            if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK && _textComments == string.Empty)
            {
                commentDialog.ClearComments();
                return;
            }
            _textComments = commentDialog.GetFormattedText();
        }

        /// <summary>
        /// The user clicks on the cleaning button
        /// </summary>
        private void OnCleanerClick(object sender, EventArgs e)
        {
            // Resetting is the button's whole behaviour.
            ResetSearch();
        }

        /// <summary>
        /// The resetSearch method
        /// </summary>
        private void ResetSearch()
        {
            DateTime now = DateTime.Now;
            _fromDateEdit.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
            _toDateEdit.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 0);
            // The client is cleared before ReadSearchParameters, so _clientId takes the empty
            // client and ReloadPatients then returns early.
            _clientSearchLookUpEdit.SelectedId = null;
            ReadSearchParameters();
            _patientResultGridEdit.Clear();
            _patientPerDiemChargeGridEdit.Clear();
            // The invoice button is turned off directly instead of waiting for a selection event
            // from the cleared grids.
            _btnInvoice.Enabled = false;
        }

        private void ReadSearchParameters()
        {
            // Together with SetSearchParameters, this is the only place that assigns the search
            // fields; LoadPatientsAsync and ResetSearch both call it.
            _clientId = _clientSearchLookUpEdit.SelectedId;
            _fromDate = _fromDateEdit.Value;
            _toDate = _toDateEdit.Value;
        }

        /// <summary>
        /// Docked controls lay out from the highest child index down; after the SetChildIndex calls
        /// the header and top panel dock first, then the patient panel, and the charge panel fills
        /// the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            _topPanel = new PanelControl();
            _cleanerButton = new SimpleButton();
            commentsEditor = new SimpleButton();
            _btnInvoice = new SimpleButton();
            _searchButton = new SimpleButton();
            _newGroupControl = new GroupControl();
            _labelTo = new LabelControl();
            _toDateEdit = new DateTimeSelector();
            _labelFrom = new LabelControl();
            _fromDateEdit = new DateTimeSelector();
            _clientSearchLookUpEdit = new SearchLookUpControl();
            _labelClient = new LabelControl();
            _patientPanel = new PanelControl();
            _patientResultGridEdit = new ExpressGridEditEntity();
            _chargePanel = new PanelControl();
            _patientPerDiemChargeGridEdit = new ExpressGridEditEntity();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)_topPanel).BeginInit();
            _topPanel.SuspendLayout();
            ((ISupportInitialize)_newGroupControl).BeginInit();
            _newGroupControl.SuspendLayout();
            ((ISupportInitialize)_patientPanel).BeginInit();
            _patientPanel.SuspendLayout();
            ((ISupportInitialize)_chargePanel).BeginInit();
            _chargePanel.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(986, 4);
            // 
            // _topPanel
            // 
            _topPanel.BorderStyle = BorderStyles.NoBorder;
            _topPanel.Controls.Add(_cleanerButton);
            _topPanel.Controls.Add(commentsEditor);
            _topPanel.Controls.Add(_btnInvoice);
            _topPanel.Controls.Add(_searchButton);
            _topPanel.Controls.Add(_newGroupControl);
            _topPanel.Controls.Add(_clientSearchLookUpEdit);
            _topPanel.Controls.Add(_labelClient);
            _topPanel.Dock = DockStyle.Top;
            _topPanel.Location = new Point(0, 4);
            _topPanel.Name = ResourceStrings.GetString2(148385);
            _topPanel.Size = new Size(986, 108);
            _topPanel.TabIndex = 1;
            // 
            // _cleanerButton
            // 
            _cleanerButton.Appearance.FontSizeDelta = 1;
            _cleanerButton.Appearance.Options.UseFont = true;
            _cleanerButton.ImageOptions.Image = Resources.reset_oclimg16;
            _cleanerButton.Location = new Point(857, 56);
            _cleanerButton.Name = ResourceStrings.GetString2(108433);
            _cleanerButton.Size = new Size(124, 23);
            _cleanerButton.TabIndex = 6;
            _cleanerButton.Text = ResourceStrings.GetString2(158215);
            _cleanerButton.Click += OnCleanerClick;
            // 
            // commentsEditor
            // 
            commentsEditor.Appearance.FontSizeDelta = 1;
            commentsEditor.Appearance.Options.UseFont = true;
            commentsEditor.Enabled = false;
            commentsEditor.ImageOptions.Image = Resources.Comments_img16;
            commentsEditor.Location = new Point(715, 56);
            commentsEditor.Name = ResourceStrings.GetString2(252065);
            commentsEditor.Size = new Size(124, 23);
            commentsEditor.TabIndex = 5;
            commentsEditor.Text = ResourceStrings.GetString2(17804);
            commentsEditor.Click += OnCommentsClick;
            // 
            // _btnInvoice
            // 
            _btnInvoice.Appearance.FontSizeDelta = 1;
            _btnInvoice.Appearance.Options.UseFont = true;
            _btnInvoice.Enabled = false;
            _btnInvoice.ImageOptions.Image = Resources.CreateInvoice;
            _btnInvoice.Location = new Point(857, 26);
            _btnInvoice.Name = ResourceStrings.GetString2(324881);
            _btnInvoice.Size = new Size(124, 23);
            _btnInvoice.TabIndex = 4;
            _btnInvoice.Text = ResourceStrings.GetString2(118930);
            _btnInvoice.Click += OnCreateInvoiceClick;
            // 
            // _searchButton
            // 
            _searchButton.Appearance.FontSizeDelta = 1;
            _searchButton.Appearance.Options.UseFont = true;
            _searchButton.Enabled = false;
            _searchButton.ImageOptions.Image = Resources.search_oclimg16;
            _searchButton.Location = new Point(715, 26);
            _searchButton.Name = ResourceStrings.GetString2(169358);
            _searchButton.Size = new Size(124, 23);
            _searchButton.TabIndex = 3;
            _searchButton.Text = ResourceStrings.GetString2(93876);
            _searchButton.Click += OnSearchClick;
            // 
            // _newGroupControl
            // 
            _newGroupControl.AppearanceCaption.FontSizeDelta = 1;
            _newGroupControl.AppearanceCaption.Options.UseFont = true;
            _newGroupControl.Controls.Add(_labelTo);
            _newGroupControl.Controls.Add(_toDateEdit);
            _newGroupControl.Controls.Add(_labelFrom);
            _newGroupControl.Controls.Add(_fromDateEdit);
            _newGroupControl.Enabled = false;
            _newGroupControl.Location = new Point(342, 3);
            _newGroupControl.Name = ResourceStrings.GetString2(186628);
            _newGroupControl.Size = new Size(319, 91);
            _newGroupControl.TabIndex = 2;
            _newGroupControl.Text = ResourceStrings.GetString2(168681);
            // 
            // _labelTo
            // 
            _labelTo.Appearance.FontSizeDelta = 1;
            _labelTo.Appearance.Options.UseFont = true;
            _labelTo.Location = new Point(12, 59);
            _labelTo.Name = ResourceStrings.GetString2(159249);
            _labelTo.Size = new Size(21, 14);
            _labelTo.TabIndex = 3;
            _labelTo.Text = ResourceStrings.GetString2(152794);
            // 
            // _toDateEdit
            // 
            _toDateEdit.AllowEmptyDate = false;
            _toDateEdit.LastHourOfDay = false;
            _toDateEdit.Location = new Point(58, 56);
            _toDateEdit.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            _toDateEdit.MinDate = DateTime.MinValue;
            _toDateEdit.Name = ResourceStrings.GetString2(108709);
            _toDateEdit.TimeVisible = true;
            _toDateEdit.Size = new Size(245, 22);
            _toDateEdit.TabIndex = 2;
            _toDateEdit.Tag = ResourceStrings.GetString2(152820);
            // 
            // _labelFrom
            // 
            _labelFrom.Appearance.FontSizeDelta = 1;
            _labelFrom.Appearance.Options.UseFont = true;
            _labelFrom.Location = new Point(12, 27);
            _labelFrom.Name = ResourceStrings.GetString2(160634);
            _labelFrom.Size = new Size(27, 14);
            _labelFrom.TabIndex = 1;
            _labelFrom.Text = ResourceStrings.GetString2(166551);
            // 
            // _fromDateEdit
            // 
            _fromDateEdit.AllowEmptyDate = false;
            _fromDateEdit.LastHourOfDay = false;
            _fromDateEdit.Location = new Point(58, 24);
            _fromDateEdit.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            _fromDateEdit.MinDate = DateTime.MinValue;
            _fromDateEdit.Name = ResourceStrings.GetString2(320078);
            _fromDateEdit.TimeVisible = true;
            _fromDateEdit.Size = new Size(245, 22);
            _fromDateEdit.TabIndex = 0;
            _fromDateEdit.Tag = ResourceStrings.GetString2(152820);
            // 
            // _clientSearchLookUpEdit
            // 
            _clientSearchLookUpEdit.DesignTimeElementType = null;
            _clientSearchLookUpEdit.SelectedId = null;
            _clientSearchLookUpEdit.IgnoredOnSearch = false;
            _clientSearchLookUpEdit.Location = new Point(61, 27);
            _clientSearchLookUpEdit.MaximumSize = new Size(1000, 24);
            _clientSearchLookUpEdit.MinimumSize = new Size(100, 24);
            _clientSearchLookUpEdit.Name = ResourceStrings.GetString2(268123);
            _clientSearchLookUpEdit.Size = new Size(247, 24);
            _clientSearchLookUpEdit.TabIndex = 1;
            _clientSearchLookUpEdit.ToolTipText = "";
            // 
            // _labelClient
            // 
            _labelClient.Appearance.FontSizeDelta = 1;
            _labelClient.Appearance.Options.UseFont = true;
            _labelClient.Location = new Point(12, 30);
            _labelClient.Name = ResourceStrings.GetString2(160096);
            _labelClient.Size = new Size(30, 14);
            _labelClient.TabIndex = 0;
            _labelClient.Text = ResourceStrings.GetString2(147337);
            // 
            // _patientPanel
            // 
            _patientPanel.BorderStyle = BorderStyles.NoBorder;
            _patientPanel.Controls.Add(_patientResultGridEdit);
            _patientPanel.Dock = DockStyle.Top;
            _patientPanel.Location = new Point(0, 112);
            _patientPanel.Name = ResourceStrings.GetString2(348124);
            _patientPanel.Size = new Size(986, 236);
            _patientPanel.TabIndex = 2;
            // 
            // _patientResultGridEdit
            // 
            _patientResultGridEdit.CurrentReportType = default(ReportTypeEnum);
            _patientResultGridEdit.DataSource = null;
            _patientResultGridEdit.Dock = DockStyle.Fill;
            _patientResultGridEdit.Location = new Point(2, 2);
            _patientResultGridEdit.Name = ResourceStrings.GetString2(348157);
            _patientResultGridEdit.ReadOnly = false;
            _patientResultGridEdit.ShowFooter = true;
            _patientResultGridEdit.ShowRadioButtonFilters = false;
            _patientResultGridEdit.Size = new Size(982, 232);
            _patientResultGridEdit.TabIndex = 0;
            // 
            // _chargePanel
            // 
            _chargePanel.BorderStyle = BorderStyles.NoBorder;
            _chargePanel.Controls.Add(_patientPerDiemChargeGridEdit);
            _chargePanel.Dock = DockStyle.Fill;
            _chargePanel.Location = new Point(0, 348);
            _chargePanel.Name = ResourceStrings.GetString2(348188);
            _chargePanel.Size = new Size(986, 260);
            _chargePanel.TabIndex = 3;
            // 
            // _patientPerDiemChargeGridEdit
            // 
            _patientPerDiemChargeGridEdit.CurrentReportType = default(ReportTypeEnum);
            _patientPerDiemChargeGridEdit.DataSource = null;
            _patientPerDiemChargeGridEdit.Dock = DockStyle.Fill;
            _patientPerDiemChargeGridEdit.Location = new Point(2, 2);
            _patientPerDiemChargeGridEdit.Name = ResourceStrings.GetString2(348219);
            _patientPerDiemChargeGridEdit.ReadOnly = false;
            _patientPerDiemChargeGridEdit.ShowRadioButtonFilters = false;
            _patientPerDiemChargeGridEdit.Size = new Size(982, 256);
            _patientPerDiemChargeGridEdit.TabIndex = 0;
            // 
            // PerDiemInvoiceForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(986, 608);
            Controls.Add(_chargePanel);
            Controls.Add(_patientPanel);
            Controls.Add(_topPanel);
            MaximumSize = new Size(1100, 3000);
            MinimumSize = new Size(1020, 612);
            Name = ResourceStrings.GetString2(348248);
            Text = ResourceStrings.GetString2(348285);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(_topPanel, 0);
            Controls.SetChildIndex(_patientPanel, 0);
            Controls.SetChildIndex(_chargePanel, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)_topPanel).EndInit();
            _topPanel.ResumeLayout(false);
            _topPanel.PerformLayout();
            ((ISupportInitialize)_newGroupControl).EndInit();
            _newGroupControl.ResumeLayout(false);
            _newGroupControl.PerformLayout();
            ((ISupportInitialize)_patientPanel).EndInit();
            _patientPanel.ResumeLayout(false);
            ((ISupportInitialize)_chargePanel).EndInit();
            _chargePanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets up the patient grid and its menu
        /// </summary>
        private void SetupPatientGrid(IGridView<PatientPerDiemDTO> grid)
        {
            // The data source starts as an empty list and rows arrive later through BindRows;
            // OnPatientRowSelected shows or hides the two bar items by these names.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<PatientPerDiemDTO>())
                .ConfigureGrid(ConfigurePatientGrid)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(336206),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = OnRemovePatientsClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(215375),
                    Caption = ResourceStrings.GetString2(215595),
                    Image = Resources.Patient_img16,
                    ClickEvent = OnEditPatientClick
                })
                .SortBy(x => x.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Sets up the charge grid and its menu
        /// </summary>
        private void SetupChargeGrid(IGridView<PatientPerDiemChargeDTO> grid)
        {
            // The removal item's name is what OnChargeRowSelected and OnCreateInvoiceClick show or
            // hide; newest ids sort first, as in the patient grid.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<PatientPerDiemChargeDTO>())
                .ConfigureGrid(ConfigureChargeGrid)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(348022),
                    Caption = ResourceStrings.GetString2(348318),
                    ClickEvent = OnRemoveChargesClick
                })
                .SortBy(x => x.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// The columns of the patient grid
        /// </summary>
        private static void ConfigurePatientGrid(GridColumnBuilder5<PatientPerDiemDTO> grid)
        {
            // The Id column is hidden and removed from customization but still holds the row key;
            // Price is summed in the footer, which this grid shows through ShowFooter.
            grid.AddTextColumn(x => x.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.PatientLastName, column => column.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.PatientFirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.PatientDob, column => column.WithCaption(ResourceStrings.GetString2(306786)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Price, column => column.WithCaption(ResourceStrings.GetString2(283215)), null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary(x => x.Price, SummaryItemType.Sum, ResourceStrings.GetString2(337777), null);
        }

        /// <summary>
        /// The columns of the charge grid
        /// </summary>
        private static void ConfigureChargeGrid(GridColumnBuilder5<PatientPerDiemChargeDTO> grid)
        {
            // Price and Amount use formatted columns; the patient name columns exist but start
            // hidden, so the user has to turn them on to see whose charge a row is.
            grid.AddTextColumn(x => x.Id, column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ChargeType, column => column.WithCaption(ResourceStrings.GetString2(350069)).WithFixedWidth(), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Description, column => column.WithCaption(ResourceStrings.GetString2(105570)), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CptCode, column => column.WithCaption(ResourceStrings.GetString2(32972)), null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Price, column => column.WithCaption(ResourceStrings.GetString2(283215)).FitToBestWidth(), null, null, null)
                .AddTextColumn(x => x.Units, column => column.WithCaption(ResourceStrings.GetString2(162451)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Amount, column => column.WithCaption(ResourceStrings.GetString2(170995)).FitToBestWidth(), null, null, null)
                .AddTextColumn(x => x.PatientLastName, column => column.WithCaption(ResourceStrings.GetString2(151852)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.PatientFirstName, column => column.WithCaption(ResourceStrings.GetString2(151808)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Raises the row selection of both grids again
        /// </summary>
        private void RaiseSelectionEvents()
        {
            // The selected count becomes RowCount and GetRows becomes ListDto, as in a real
            // selection event; the patient handler runs first because it rebinds the charge grid
            // that the charge handler then reads.
            int patientCount = _patientGrid.GetSelectedCount();
            IEnumerable<PatientPerDiemDTO> patients = _patientGrid.GetRows();
            OnPatientRowSelected(_patientGrid.GetGridView(), new RowselectedEventArgs(null, patientCount, patients));
            int chargeCount = _chargeGrid.GetSelectedCount();
            IEnumerable<PatientPerDiemChargeDTO> charges = _chargeGrid.GetRows();
            OnChargeRowSelected(_chargeGrid.GetGridView(), new RowselectedEventArgs(null, chargeCount, charges));
        }
    }
}
