/*
 * Sets up an insurance-invoice window whose invoice presenter is built on the charge grid control.
 * The constructor wires grid events first, adds the given invoices, and splits on whether any
 * invoice has billing mode none. If so, it blocks while those are saved, then runs QueueOrderJobs
 * on a pool thread for the complete, non-cancelled visible invoices and records their ids. If not,
 * it refreshes checksums and enables select-all. The job's continuation either logs a fault or
 * reorders charges, and row indicators are painted from the current animation frame.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;


namespace App.Billing
{

    #region StandAlone Billing
    [Area(typeof(LocaleEntry46))]
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private List<ModifierDTO> modifiers;
        private IGridPresenter<InvoiceInsuranceDTO> invoiceGrid;
        private IGridPresenter<ChargeInsuranceDTO> chargeGrid2;
        /// <summary>
        /// Read-only, so it stays BillingStatus.All for the form's lifetime.
        /// </summary>
        readonly MIVITIX.Core.Shared.Enums.BillingStatus billingStatus = MIVITIX.Core.Shared.Enums.BillingStatus.All;
        private Func<InvoiceInsuranceDTO, bool> invoiceFilter;
        private Func<ChargeInsuranceDTO, bool> chargeFilter;
        private string[] headerTexts = new string[] { "TestCode", "Description", "Decrement", "Increment", "TotalPrice" };
        /// <summary>
        /// Receives the invoice ids of every invoice that passes FilterInvoices in
        /// LoadChargesForInvoices; the constructor starts it empty.
        /// </summary>
        private List<int> selectedIds;
        private LIS.Express.Helpers.AnimatedGifImageHelper animatedGifHelper;
        /// <summary>
        /// Frame painted into row indicators; while it is null, OnRowIndicatorCustomDraw returns
        /// without drawing.
        /// </summary>
        private System.Drawing.Image currentFrame;
        /// <summary>
        /// Its token is handed to LoadAsync at the end of the constructor, so cancelling this
        /// source is how that load is stopped.
        /// </summary>
        private CancellationTokenSource cancelSource;
        System.Collections.Generic.Dictionary<String, DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit> lookUpEditors = new System.Collections.Generic.Dictionary<String, DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit>();
        private bool isUpdated = false;
        private System.EventHandler<int> rowSelectedHandlers;
        /// <summary>
        /// A BlockingCollection built with no arguments is backed by a ConcurrentQueue, so ids come
        /// out in the order they were added and any thread may add or take.
        /// </summary>
        private BlockingCollection<int> pendingIds;
        public bool Updated { get => isUpdated; set => isUpdated = value; }
        public event EventHandler<Int32> RowSelectionChanged
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build a combined one, and
                // publish it only if the field still holds what was read. If another thread
                // changed it in between, CompareExchange returns the newer delegate and the loop
                // retries with it, so no subscription is lost.
                EventHandler<Int32> updateEventHandler = rowSelectedHandlers;
                EventHandler<Int32> checkEventHandler;
                do
                {
                    checkEventHandler = updateEventHandler;
                    System.EventHandler<Int32> delegEventHandler = (System.EventHandler<Int32>)System.Delegate.Combine(checkEventHandler, value);
                    updateEventHandler = System.Threading.Interlocked.CompareExchange(ref rowSelectedHandlers, delegEventHandler, checkEventHandler);
                }
                while ((object)updateEventHandler != checkEventHandler);
            }
            remove
            {
                // Same retry loop as add, with Delegate.Remove. Removing the last handler leaves
                // the field null.
                EventHandler<Int32> updateEventHandler = rowSelectedHandlers;
                EventHandler<Int32> checkEventHandler;
                do
                {
                    checkEventHandler = updateEventHandler;
                    System.EventHandler<Int32> delegEventHandler = (System.EventHandler<Int32>)System.Delegate.Remove(checkEventHandler, value);
                    updateEventHandler = System.Threading.Interlocked.CompareExchange(ref rowSelectedHandlers, delegEventHandler, checkEventHandler);
                }
                while ((object)updateEventHandler != checkEventHandler);
            }
        }
        #region Const

        /// <summary>
        /// Where these are matched against bar item names, the string value is what counts, not the
        /// constant's name. For example, EditOrganismsButtonName holds "barButtonItemEditOrganims",
        /// which must stay as written.
        /// </summary>
        private const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const string EditOrderGridButtonName = "barButtoneditGridOrder";
        private const string EditPatientButtonName = "barButtonEditPatient";
        private const string MoreOptionsOrdersMenuName = "barSubItemMoreOptionsOrders";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";
        private const string UpdatePhysiciansButtonName = "barButtonUpdatePhysicians";
        private const string UpdatePatientAddressButtonName = "barButtonUpdatePatientAddress";
        private const string NoChargesButtonName = "barButtonNoCharges";
        private const string AdditionalFeesButtonName = "barButtonadditionalFees";
        private const string TravelFeesButtonName = "barButtonTravelFees";
        private const string EditChargesMenuName = "barSubItemEditCharges";
        private const string EditTestsButtonName = "barButtonItemEditTests";
        private const string EditAdditionalFeesButtonName = "barButtonItemEditAdditionalFees";
        private const string EditProceduresButtonName = "barButtonItemEditProcedures";
        private const string EditOrganismsButtonName = "barButtonItemEditOrganims";
        private const string EditSensitivityButtonName = "barButtonItemEditSensitivity";
        private const string RefreshBillingInfoButtonName = "barButtonRefreshBillingInfo";
        private const string PatientDiagnosisButtonName = "barButtonPatientDiagnosis";
        private const string OrderDiagnosisButtonName = "barButtonOrderDiagnosis";
        private const string CommentsButtonName = "barButtonItemComments";
        private const string MinusItemButtonName = "barButtonItemMinus";
        private const string EditItemButtonName = "barButtonItemEdit";
        private const string MoreOptionsButtonName = "barButtonMoreOptions";
        private const string WaiveChargeButtonName = "barButtonItemWaiveCharge";
        private const string PriceListButtonName = "barButtonItemPriceList";
        private const string BillingRuleAppliedButtonName = "barButtonBillingRuleApplied";
        private const string DxRulesButtonName = "barButtonItemDxRules";
        private const string CancelWaiveChargeButtonName = "barButtonItemCancelWaiveCharge";
        private const string PermittedDiagnosisButtonName = "barButtonItemPermittedDiagnosis";
        private const string ModifierButtonName = "barButtonItemModifier";

        #endregion
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl orderGridPanel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity expressGrid;
        private DevExpress.XtraEditors.PanelControl footerPanel;
        private DevExpress.XtraEditors.LabelControl quantityLabel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity chargeGrid;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.LabelControl amountLabel;
        private System.Windows.Forms.Timer refreshTimer;
        private DevExpress.XtraEditors.PanelControl loadingPanel;
        private DevExpress.XtraEditors.PanelControl gutterPanel;
        private DevExpress.XtraEditors.PanelControl labelPanel;
        private DevExpress.XtraEditors.PanelControl filterPanel;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.PanelControl bodyPanel;

        public InvoiceInsuranceForm2(IList<InvoiceInsuranceDTO> invoices)
        {
            // Designer controls must exist before anything below touches chargeGrid or
            // expressGrid.
            InitializeComponent();

            cancelSource = new CancellationTokenSource();

            pendingIds = new BlockingCollection<int>();

            animatedGifHelper = new AnimatedGifImageHelper(LIS.Properties.Resources.ajax_loader);

            selectedIds = new List<int>();
            // Must precede Initialize and AddRange: invoiceGrid stays null until BindGridEvents
            // creates it from chargeGrid.
            BindGridEvents();
            Initialize();
            // Select-all starts disabled. It is enabled again here only when nothing needs saving.
            chargeGrid.EnableSelectAll(false);
            invoiceGrid.AddRange(invoices);
            var unbilledInvoices = invoices.Where(IsBillingModeNone).ToList();

            if (unbilledInvoices.Any())
            {
                // Wait blocks the constructor until the save finishes, so charges are loaded only
                // after it. A failed save surfaces from Wait as an AggregateException and leaves
                // the constructor.
                Task.Run(() => SaveInvoicesAsync(unbilledInvoices)).Wait();
            }
            else
            {
                // With no unbilled invoices nothing is saved, so both checksums are refreshed
                // directly, each with a null argument.
                UpdateChargeChecksums(null);
                UpdateInvoiceChecksums(null);
            }

            if (unbilledInvoices.Any())
            {
                // Only rows the grid currently shows and that are not cancelled are passed on. If
                // that list is empty, LoadChargesForInvoices returns at once and select-all stays
                // disabled.
                LoadChargesForInvoices(invoiceGrid.GetVisibleRows().Where(DelegateCache2.Instance.IsInvoiceNotCancelled).ToList());
            }
            else
            {
                chargeGrid.EnableSelectAll(true);
            }

            // Whatever LoadAsync returns is not awaited, so the lines below run without waiting
            // for it.
            LoadAsync(cancelSource.Token);
            // Runs after the load is started: it clears the charge selection and the order grid,
            // then closes the splash screen.
            chargeGrid.UnSelectAllRow();
            expressGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Select-all stays disabled while the background save runs. When the save succeeds, the
        /// charges are reordered on whatever thread runs the continuation.
        /// </summary>
        private void LoadChargesForInvoices(List<InvoiceInsuranceDTO> invoices)
        {
            if (!invoices.Any())
            {
                return;
            }
            chargeGrid.EnableSelectAll(false);
            var result = FilterInvoices(invoices);
            // Ids come from the filtered list, not the input, so invoices with incomplete
            // insurance info are never recorded here.
            selectedIds.AddRange(result.Select(DelegateCache2.Instance.ReadInvoiceId).ToArray());
            // ContinueWith runs whether the save succeeds or fails; the charges are reordered only
            // after a successful save, and an error is logged.
            var task = Task.Run(() => QueueOrderJobs(result)).ContinueWith(OnBackgroundTaskCompleted);
        }

        /// <summary>
        /// Returns the input list itself when it is empty. Otherwise it returns a new list holding
        /// only invoices whose insurance info is complete, after passing each of them to the holder
        /// and marking matching selected grid rows.
        /// </summary>
        private List<InvoiceInsuranceDTO> FilterInvoices(List<InvoiceInsuranceDTO> invoices)
        {
            if (!invoices.Any())
            {
                return invoices;
            }

            var completeInvoices = invoices.Where(IsInsuranceInfoComplete).ToList();
            var holder = new RecordIdHolder { Owner = this };
            completeInvoices.ForEach(holder.SelectInvoice);

            // Select without ToList is deferred, so ExistingIds is recomputed from
            // completeInvoices each time the holder enumerates it.
            holder.ExistingIds = completeInvoices.Select(DelegateCache2.Instance.ReadLisId);

            // ToList takes a snapshot of the matching selected rows before any of them is marked.
            // That way the marking does not alter a sequence that is still being enumerated.
            invoiceGrid.GetSelectedRows3().Where(holder.IsNewInvoice).ToList().ForEach(holder.MarkInvoiceAsCompleted);

            chargeGrid.SaveLayout(false);

            return completeInvoices;
        }

        private void OnBackgroundTaskCompleted(Task task)
        {
            // The continuation receives the antecedent task. A faulted task's Exception is an
            // AggregateException wrapping whatever QueueOrderJobs threw.
            if (task.IsFaulted)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(task.Exception);
                return;
            }
            // Reached for a task that did not fault, on the pool thread running the continuation,
            // not necessarily the UI thread.
            ReorderCharges();
        }

        /// <summary>
        /// fill controls with the data needed
        /// </summary>
        private void BindGridEvents()
        {
            // The invoice presenter is built on the chargeGrid control, not on the chargeGrid2
            // presenter field.
            invoiceGrid = chargeGrid.CreateGridBuilder<InvoiceInsuranceDTO>(BuildInvoiceInsuranceGrid);
            IList<EnumItem> missingTypes = EnumItem.GetEnumItems<MissingTypes>();
            // Filter choices are the MissingTypes enum items, with index 0 passed as the initial
            // selection.
            chargeGrid.SetFilterItems(missingTypes, 0);
            chargeGrid.RowSelected += gvInvoiceInsurance_RowSelected;
            chargeGrid.ValueChanged += ApplyMissingTypeFilter;
            chargeGrid.Reload += OnGridReloaded;
        }

        private void OnRowIndicatorCustomDraw(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Negative handles are not data rows in a DevExpress grid view, and without a frame
            // there is nothing to paint, so both cases keep the default indicator.
            if (e.RowHandle < 0 || currentFrame == null) return;
            GridView view = sender as GridView;
            // The painter carries the event args and this form. Its DrawStatusImage is handed to
            // EnsureRowLoaded as the callback for the row.
            view.EnsureRowLoaded(e.RowHandle, new RowIndicatorPainter { IndicatorArgs = e, OwnerForm = this }.DrawStatusImage);
        }
    }
    #endregion
}
