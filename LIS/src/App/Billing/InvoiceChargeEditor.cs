/*
 * Builds a billing editor with an invoice grid of orders and a charge grid, each driven by a grid
 * presenter created through its grid's builder. The constructor fills the invoice grid from the
 * given orders, puts on hold any order that has a priority requisition value, and then passes
 * every order's collection id to BeginLoad while a splash form is shown. Grid events (row
 * selection, filter value changes, cell validation, reload) are routed to handler methods. Jobs
 * finished by an OrderFeedbackListener are forwarded to ProcessClient by job id.
 */
using AutoMapper;
using DevExpress.Data.Filtering;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Billing.HL7;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    [Area(typeof(LocaleEntry47))]
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        /// <summary>
        /// Each of these constants holds a string equal to its own name.
        /// </summary>
        private const string barButtonMinusOrderGrid = "barButtonMinusOrderGrid";
        private const string barButtoneditGridOrder = "barButtoneditGridOrder";
        private const string barButtonEditPatient = "barButtonEditPatient";
        private const string barSubItemMoreOptionsOrders = "barSubItemMoreOptionsOrders";
        private const string barButtonCases = "barButtonCases";
        private const string barButtonDocuments = "barButtonDocuments";
        private const string barButtonUpdatePhysicians = "barButtonUpdatePhysicians";
        private const string barButtonUpdatePatientAddress = "barButtonUpdatePatientAddress";
        private const string barButtonNoCharges = "barButtonNoCharges";
        private const string barButtonadditionalFees = "barButtonadditionalFees";
        private const string barButtonTravelFees = "barButtonTravelFees";
        private const string barSubItemEditCharges = "barSubItemEditCharges";
        private const string barButtonItemEditTests = "barButtonItemEditTests";
        private const string barButtonItemEditAdditionalFees = "barButtonItemEditAdditionalFees";
        private const string barButtonItemEditProcedures = "barButtonItemEditProcedures";
        private const string barButtonItemEditOrganims = "barButtonItemEditOrganims";
        private const string barButtonItemEditSensitivity = "barButtonItemEditSensitivity";
        private const string barButtonRefreshBillingInfo = "barButtonRefreshBillingInfo";
        private const string barButtonPatientDiagnosis = "barButtonPatientDiagnosis";
        private const string barButtonOrderDiagnosis = "barButtonOrderDiagnosis";
        private const string barButtonItemComments = "barButtonItemComments";
        private const string barRecalculateButtonAutoMode = "barRecalculateButtonAutoMode";
        private const string barButtonItemMinus = "barButtonItemMinus";
        private const string barButtonItemEdit = "barButtonItemEdit";
        private const string barButtonMoreOptions = "barButtonMoreOptions";
        private const string barButtonItemWaiveCharge = "barButtonItemWaiveCharge";
        private const string barButtonItemCancelWaiveCharge = "barButtonItemCancelWaiveCharge";
        private const string barButtonItemPriceList = "barButtonItemPriceList";
        private const string barButtonBillingRuleApplied = "barButtonBillingRuleApplied";
        private readonly BillingStatus unsetBillingStatus = BillingStatus.Invoice;


        /// <summary>
        /// Created at the end of the constructor; its JobFinished event is routed to
        /// HandlePresenterChanged.
        /// </summary>
        private OrderFeedbackListener modifierList;


        private bool isInitialized;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private ExpressGridEditEntity chargeGrid;



        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.LabelControl totalLabel;

        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity invoiceGrid;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.LabelControl sideLabel;
        private DevExpress.XtraEditors.PanelControl buttonPanel;
        private DevExpress.XtraEditors.PanelControl invoicePanel;
        private DevExpress.XtraEditors.PanelControl chargePanel;
        private DevExpress.XtraEditors.PanelControl contentPanel;
        private DevExpress.XtraEditors.PanelControl editablePanel;
        private DevExpress.XtraEditors.PanelControl progressPanel;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl statusLabel;
        /// <summary>
        /// Filled once in InitializeChargeGrid from GetActiveModifiers, before the charge grid
        /// builder is called.
        /// </summary>
        private List<ModifierDTO> modifiers;
        /// <summary>
        /// Both presenters stay null until InitializeInvoiceGrid and InitializeChargeGrid run, so
        /// the constructor must call those methods before using them.
        /// </summary>
        private IGridPresenter<InvoiceClientPatientDTO> invoices;
        private IGridPresenter<ChargeClientPatientDTO> charges;
        private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
        private Func<ChargeClientPatientDTO, bool> chargeFilter;

        private Task loadTask;

        private int pendingCount;

        public InvoiceChargeEditor(IList<InvoiceClientPatientDTO> orders)
        {
            // The splash form stays open through grid setup, the hold update and BeginLoad, and is
            // closed only after BeginLoad returns.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

            InitializeComponent();

            InitializeInvoiceGrid();

            InitializeChargeGrid();

            invoiceGrid.EnableSelectAll(enable: false);
            // invoices is assigned by InitializeInvoiceGrid, so this call has to follow it.
            invoices.AddRange(orders);

            // An order counts as flagged if any one of PriorityRequisitionSource,
            // PriorityRequisition or PriorityRequisitionLog is non-null. For example, an order
            // with only PriorityRequisitionLog set is flagged.
            List<InvoiceClientPatientDTO> ordersFlagged = orders.Where(c => c.PriorityRequisitionSource != null || c.PriorityRequisition != null || c.PriorityRequisitionLog != null).ToList();

            // The guard keeps UpdateBillingStatuses, and its service calls, from running when no
            // order is flagged.
            if (ordersFlagged.Any())
            {
                UpdateBillingStatuses(ordersFlagged);
            }

            // Flagged orders are included here too, so charges are requested for every order
            // passed in.
            List<int> ordercollectionIds = orders.Select(order => order.OrderCollectionId).ToList();
            BeginLoad(ordercollectionIds);

            SplashHelper.CloseSplash(true);

            // The listener is created and subscribed only after the load has started, so a job
            // that finishes earlier does not reach HandlePresenterChanged.
            modifierList = new OrderFeedbackListener(this);

            modifierList.JobFinished += HandlePresenterChanged;
        }

        private void HandlePresenterChanged(object sender, JobFinishedEventArgs e)
        {
            // The job id from the event is passed straight to ProcessClient.
            ProcessClient(e.JobId);
        }

        private bool HasInvoiceForOrder(int orderCollectionId)
        {
            // Only rows that are currently selected are checked. An order that is in the grid but
            // not selected gives false.
            return invoices.GetSelectedRows3().Any((InvoiceClientPatientDTO order) => order.OrderCollectionId == orderCollectionId);
        }

        private Task SetOrderStatusAsync(int orderCollectionId)
        {
            // Wraps the single id in a one-element array and returns the task from LoadCharges.
            return LoadCharges(new int[1] { orderCollectionId });
        }

        void InitializeInvoiceGrid()
        {
            // ConfigureInvoiceGrid is passed to the builder as the callback that sets up the
            // invoice grid.
            invoices = invoiceGrid.CreateGridBuilder<InvoiceClientPatientDTO>(ConfigureInvoiceGrid);

            // The filter items are built from every value of MissingTypes, and
            // ApplyMissingTypeFilter is attached to ValueChanged.
            IList<EnumItem> missintTypesEnumList = EnumItem.GetEnumItems<MissingTypes>();
            invoiceGrid.SetFilterItems(missintTypesEnumList, 0);

            invoiceGrid.RowSelected += OnRowSelectionChanged;
            invoiceGrid.ValueChanged += ApplyMissingTypeFilter;
            invoiceGrid.Reload += OnInvoiceGridReload;
        }

        void InitializeChargeGrid()
        {
            modifiers = GetActiveModifiers().ToList<ModifierDTO>();
            charges = chargeGrid.CreateGridBuilder<ChargeClientPatientDTO>(ConfigureChargeGrid);
            // Each ChargesFilters value is paired with the display text returned by
            // EnumHelper.ValueToString(c, false), so the filter list follows the enum's declared
            // order.
            var filterList = Enum.GetValues(typeof(ChargesFilters)).Cast<ChargesFilters>().Select(c => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(c, false), c)).ToList();
            chargeGrid.SetFilterItems(filterList, 0);

            chargeGrid.RowSelected += HandleRowSelected;
            chargeGrid.ValueChanged += ApplyChargeFilter;

            // ValidateZeroAmount is hooked to cell validation so that a zero adjusted amount can
            // be accepted.
            chargeGrid.ValidationCells += ValidateZeroAmount;
            chargeGrid.Reload += OnChargeGridReload;
        }

        void ValidateZeroAmount(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var gridView = sender as GridView;
            // Returns early when the focused row is not a data row, so zero is not forced valid
            // there.
            if (!gridView.IsDataRow(gridView.FocusedRowHandle)) return;
            // Only the AdjustedAmount column is handled here. For other columns e.Valid is left as
            // it is.
            if (gridView.FocusedColumn.FieldName == "AdjustedAmount")
            {
                // The cast expects a boxed decimal. Decimal equality ignores scale, so 0.00m also
                // counts as zero.
                if (((decimal)e.Value) == 0)
                {
                    // Sets Valid to true for a zero amount. Any nonzero value keeps whatever
                    // validity the event already carries.
                    e.Valid = true;
                }
            }
        }

        private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Cells that are not row indicators are skipped, and so are negative row handles,
            // since these do not point to data rows.
            if (!e.Info.IsRowIndicator || e.RowHandle < 0) return;
            (sender as GridView).EnsureRowLoaded(e.RowHandle, row =>
            {
                var order = invoices.GetGridView().GetRow(e.RowHandle) as InvoiceClientPatientDTO;
            });
        }

        private void OnInvoiceGridReload(object sender, EventArgs e)
        {
            // The reloaded grid is passed to UpdateSummary as the sender.
            UpdateSummary(sender);
        }

        private void UpdateBillingStatuses(IList<InvoiceClientPatientDTO> orders)
        {
            // The using block disposes the OrderService after both updates and the local loop have
            // run.
            using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                List<int> orderCollectionIds = orders.Select(order => order.OrderCollectionId).ToList();
                // Both service calls send the whole id list at once: first the billing system
                // status is set to Hold, then the order job status.
                orderService.UpdateBillingSystemStatus(BillingSystemStatus.Hold, orderCollectionIds);
                orderService.UpdateOrderJobStatus(orderCollectionIds, OrderRequisitionStatus.Hold);

                // The same DTO instances are then set to Hold, so the values in memory match what
                // was sent. If either service call throws, the loop is never reached and the DTOs
                // keep their old status.
                foreach (InvoiceClientPatientDTO order in orders)
                {
                    order.OrderJobStatus = OrderRequisitionStatus.Hold;
                    order.BillingMode = BillingSystemStatus.Hold;
                }
            }
        }
    }
}
