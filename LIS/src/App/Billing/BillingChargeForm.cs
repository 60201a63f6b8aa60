/*
 * Shows a customer's invoices in one grid and their charges in a second grid, and marks invoices
 * as sent to billing. The constructor binds the invoices and gives any row whose billing status
 * equals UnknownBillingStatus to MarkInvoicesBilled. It then preselects the other rows through
 * ApplyChargeSelection. It also starts a one-second polling loop that runs back on the UI thread.
 * Invoice grid events update the subtotal, and charge grid events reload the charges or filter
 * them. The row indicator paints the current frame of an animated loader, or a "sent" icon, on
 * each invoice row.
 */
namespace App.Billing
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Core.ExpressGridEditEntity;
    using LIS.Express.Helpers;
    using LIS.Express.Forms.Billing.Enums;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Enums;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    [AreaAttribute(typeof(LocaleEntry45))]
    internal partial class BillingChargeForm : ScannerForm
    {
        private List<ModifierDTO> modifiers;

        private IGridPresenter<InvoiceClientPatientDTO> invoiceSource;
        private IGridPresenter<ChargeClientPatientDTO> chargeList;

        private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
        private Func<ChargeClientPatientDTO, bool> chargeFilter;
        private Image loadingFrame;
        /// <summary>
        /// Status that marks a row as not yet settled. The constructor hands such rows to
        /// MarkInvoicesBilled, and DrawRowIndicator compares BillingMode against it to decide
        /// whether to paint the loading frame.
        /// </summary>
        private readonly BillingStatus UnknownBillingStatus = BillingStatus.UpdatePending;
        /// <summary>
        /// Source of the loading frames. OnAnimationTick pulls the next frame into loadingFrame
        /// each time it fires.
        /// </summary>
        private LIS.Express.Helpers.AnimatedGifImageHelper loadingAnimation = new LIS.Express.Helpers.AnimatedGifImageHelper(Resources.ajax_loader);
        /// <summary>
        /// Created in the constructor. Its token is passed to StartBackgroundLoad and then to each
        /// later run of that method.
        /// </summary>
        private CancellationTokenSource cancellation;
        private List<int> pendingOrderIds;
        /// <summary>
        /// Collects the ids of invoices selected by ApplyChargeSelection. It is only ever added to,
        /// so ids build up across calls.
        /// </summary>
        private List<int> excludedIds = new List<int>();

        /// <summary>
        /// Some values do not match their constant names in casing or spelling, such as
        /// "barButtoneditGridOrder", "barButtonadditionalFees" and "barButtonItemEditOrganims". Any
        /// lookup must use the strings exactly as written.
        /// </summary>
        private const string BarButtonMinusOrderGrid = "barButtonMinusOrderGrid";
        private const string BarButtonEditGridOrder = "barButtoneditGridOrder";
        private const string BarButtonEditPatient = "barButtonEditPatient";
        private const string BarSubItemMoreOptionsOrders = "barSubItemMoreOptionsOrders";
        private const string BarButtonCases = "barButtonCases";
        private const string BarButtonDocuments = "barButtonDocuments";
        private const string BarButtonUpdatePhysicians = "barButtonUpdatePhysicians";
        private const string BarButtonUpdatePatientAddress = "barButtonUpdatePatientAddress";
        private const string BarButtonNoCharges = "barButtonNoCharges";
        private const string BarButtonAdditionalFees = "barButtonadditionalFees";
        private const string BarButtonTravelFees = "barButtonTravelFees";
        private const string BarSubItemEditCharges = "barSubItemEditCharges";
        private const string BarButtonItemEditTests = "barButtonItemEditTests";
        private const string BarButtonItemEditAdditionalFees = "barButtonItemEditAdditionalFees";
        private const string BarButtonItemEditProcedures = "barButtonItemEditProcedures";
        private const string BarButtonItemEditOrganisms = "barButtonItemEditOrganims";
        private const string BarButtonItemEditSensitivity = "barButtonItemEditSensitivity";
        private const string BarButtonRefreshBillingInfo = "barButtonRefreshBillingInfo";
        private const string BarButtonPatientDiagnosis = "barButtonPatientDiagnosis";
        private const string BarButtonOrderDiagnosis = "barButtonOrderDiagnosis";
        private const string BarButtonItemComments = "barButtonItemComments";
        private const string BarButtonItemMinus = "barButtonItemMinus";
        private const string BarButtonItemEdit = "barButtonItemEdit";
        private const string BarButtonMoreOptions = "barButtonMoreOptions";
        private const string BarButtonItemWaiveCharge = "barButtonItemWaiveCharge";
        private const string BarButtonItemPriceList = "barButtonItemPriceList";
        private const string BarButtonBillingRuleApplied = "barButtonBillingRuleApplied";
        private const string BarButtonAddPerDiem = "barButtonAddPerDiem";

        private IContainer components;
        private PanelControl orderPanel;
        private ExpressGridEditEntity chargeGrid;
        private PanelControl billingPanel;
        private LabelControl captionLabel;
        private ExpressGridEditEntity invoiceGrid;
        private SimpleButton chargesActionButton;
        private System.Windows.Forms.Timer refreshTimer;
        private LabelControl infoLabel;
        private PanelControl captionPanel;
        private PanelControl headerPanel;
        private PanelControl footerPanel;
        private PanelControl statusPanel;
        private PanelControl bottomGridPanel;
        private PanelControl buttonPanel;

        public BillingChargeForm(IList<InvoiceClientPatientDTO> patientOrders)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceExtensions.GetResource(81), ResourceExtensions.GetResource(520), false, true, ParentFormState.Unlocked);
            this.InitializeComponent();
            this.cancellation = new CancellationTokenSource();
            this.pendingOrderIds = new List<int>();
            this.InitializeInvoiceGrid();
            this.InitializeChargesGrid();
            // Select-all stays off while rows are bound and marked. It is turned back on only when
            // no row needed marking.
            this.invoiceGrid.EnableSelectAll(false);

            this.invoiceSource.BindRows(patientOrders);
            // Rows in UpdatePending status (UnknownBillingStatus) are the ones still to be marked.
            // For example, with five orders of which two are UpdatePending, those two go to
            // MarkInvoicesBilled.
            var ordersSelected = patientOrders.Where(x => x.OrderBillingStatus == this.UnknownBillingStatus).ToList();
            if (ordersSelected.Any())
            {
                this.MarkInvoicesBilled(ordersSelected);
            }
            else
            {
                // Checksums are computed and then applied only when nothing was marked. Both calls
                // read the rows currently visible.
                this.UpdateChargeChecksums(this.invoiceSource.GetVisibleRows().ToList());
                this.ApplyChecksums(this.invoiceSource.GetVisibleRows().ToList());
            }

            if (ordersSelected.Any())
            {
                // MarkInvoicesBilled changes BillingMode and JobStatus, not OrderBillingStatus. So
                // this filter still drops the marked rows, and only the rows that were never
                // pending are preselected.
                var newList = this.invoiceSource.GetVisibleRows().Where(x => x.OrderBillingStatus != this.UnknownBillingStatus).ToList();
                this.ApplyChargeSelection(newList);
            }
            else
            {
                this.invoiceGrid.EnableSelectAll(true);
            }

            this.StartBackgroundLoad(this.cancellation.Token);
            // Clears the grid selection and the charge grid before the splash screen closes, so
            // the form opens with no charges shown.
            this.invoiceGrid.UnSelectAllRow();
            this.chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        public void StartBackgroundLoad(CancellationToken token)
        {
            // Waits one second on a pool thread. It then marshals to the UI thread, pumps pending
            // messages and calls itself again. Each pass schedules the next one, so the loop
            // repeats once per second.
            Task.Run(async () =>
            {
                await Task.Delay(1000);

                // When the check is false, the task ends without scheduling another pass.
                if (this.InvokeRequired)
                {
                    void Updater()
                    {
                        Application.DoEvents();
                        this.StartBackgroundLoad(token);
                    }

                    this.Invoke(Updater);
                    return;
                }
            });
        }

        private void InitializeInvoiceGrid()
        {
            this.invoiceSource = this.invoiceGrid.CreateGridBuilder<InvoiceClientPatientDTO>(this.BuildInvoiceGridMenu);
            // The invoice grid filter lists the MissingTypes values, with the first item chosen.
            var patientOrderStatusList = EnumItem.GetEnumItems<MissingTypes>();
            this.invoiceGrid.SetFilterItems(patientOrderStatusList, 0);

            this.invoiceGrid.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(this.OnGridRowSelected);
            this.invoiceGrid.ValueChanged += new ExpressGridEditEntity.ValueChangedHandler(this.OnMissingTypeChanged);
            this.invoiceGrid.DataChanged += new EventHandler(this.OnInvoiceGridChanged);
        }

        private void InitializeChargesGrid()
        {
            // Modifiers are loaded once, before the charge grid is built, and kept for the life of
            // the form.
            this.modifiers = this.GetModifiers().ToList();
            this.chargeList = this.chargeGrid.CreateGridBuilder<ChargeClientPatientDTO>(this.BuildChargeGridMenu);

            // One filter item is built for each ChargesFilters value, and the first item is chosen
            // by default.
            var fliterList = Enum.GetValues(typeof(ChargesFilters))
                .Cast<ChargesFilters>().Select(DelegateCache.Instance.CreateChargesFilterItem).ToList();
            this.chargeGrid.SetFilterItems(fliterList, 0);

            this.chargeGrid.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(this.OnRowSelected);
            this.chargeGrid.ValueChanged += new ExpressGridEditEntity.ValueChangedHandler(this.OnChargesFilterChanged);
            this.chargeGrid.ValidationCells += new BaseContainerValidateEditorEventHandler(this.ValidateChargeAmount);
            this.chargeGrid.Reload += new EventHandler(this.OnChargesReload);
        }

        private async void OnChargesReload(object sender, EventArgs e)
        {
            // The true flag is passed on every grid-triggered reload. async void lets the event
            // handler await the load.
            await this.LoadChargesFromInvoicesAsync(true);
        }

        private void OnAnimationTick(object sender, EventArgs e)
        {
            this.loadingFrame = this.loadingAnimation.GetNextFrame();
            // Focus steps through every row in turn and ends on the last one. The new frame in
            // loadingFrame is what DrawRowIndicator paints.
            for (int i = 0; i < this.invoiceSource.GetRowCount(); i++)
            {
                this.invoiceSource.SetFocusedRow(i);
            }
        }

        private void ValidateChargeAmount(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var grid = sender as GridView;
            // Only UnitCharge is handled here. A value of exactly zero is forced valid. Any other
            // value, and any other column, keeps the result the grid already set.
            if (grid.FocusedColumn.FieldName == "UnitCharge")
            {
                if ((decimal)e.Value == 0)
                {
                    e.Valid = true;
                }
            }
        }

        private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            // Rows with a negative handle, and all rows before the first frame arrives, fall
            // through to the grid's default drawing.
            if (e.RowHandle < 0 || this.loadingFrame == null)
            {
                return;
            }
            view.EnsureRowLoaded(e.RowHandle, delegate
            {
                Image imageCell = null;
                var row = view.GetRow(e.RowHandle) as InvoiceClientPatientDTO;
                // Rows whose BillingMode equals UnknownBillingStatus get the animated frame. Rows
                // already marked by MarkInvoicesBilled have BillingMode set to Sent, so they never
                // match here.
                if (row.BillingMode.Equals(this.UnknownBillingStatus))
                {
                    imageCell = this.loadingFrame;
                }
                else if ((int)row.OrderBillingStatus >= (int)BillingStatus.Pending && (int)row.OrderBillingStatus <= (int)BillingStatus.Pending ||
                        (int)row.OrderBillingStatus >= (int)BillingStatus.WaitingOnQuickBill)
                {
                    imageCell = Resources.sent_billing;
                }

                if (imageCell != null)
                {
                    // Size is 12 and indent is 6. For a row whose bounds start at Y = 40, the icon
                    // is drawn at (7, 43) as a 12×12 square.
                    var imagesize = 12;
                    var indentSize = imagesize / 2;
                    var point = new Point(indentSize + 1, e.Bounds.Y + indentSize / 2);
                    var rectanle = new Rectangle(point.X, point.Y, imagesize, imagesize);

                    e.Graphics.DrawImage(imageCell, rectanle);
                }

                // Marking the event handled replaces the grid's own indicator drawing. DrawObject
                // then paints the standard indicator content.
                e.Handled = true;
                e.Painter.DrawObject(e.Info);
            });
        }

        private void OnInvoiceGridChanged(object sender, EventArgs e)
        {
            this.UpdateSubtotalLabel(sender);
        }

        private void MarkInvoicesBilled(IList<InvoiceClientPatientDTO> invoices)
        {
            // The service is disposed when the block ends. The local rows are updated only after
            // both status calls return, so a throwing call leaves them unchanged.
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                var invoiceIds = invoices.Select(x => x.InvoiceId).ToList();
                // Both updates use the same invoice id list. The billing system status is set to
                // Sent first, then the order job status to Billed.
                orderService.UpdateBillingSystemStatus(BillingSystemStatus.Sent, invoiceIds);
                orderService.UpdateOrderJobStatus(invoiceIds, OrderRequisitionStatus.Billed);
                foreach (var invoice in invoices)
                {
                    // The local copies are changed to match the server. JobStatus holds the
                    // display string for Billed, and BillingMode matches the Sent status just
                    // stored.
                    invoice.JobStatus = EnumHelper.ValueToString<OrderRequisitionStatus>(OrderRequisitionStatus.Billed, true);
                    invoice.BillingMode = BillingSystemStatus.Sent;
                }
            }
        }

        private void ApplyChargeSelection(List<InvoiceClientPatientDTO> clients)
        {
            // An empty list returns here with select-all left as the caller set it. In the
            // constructor that means it stays disabled.
            if (!clients.Any())
            {
                return;
            }

            this.invoiceGrid.EnableSelectAll(false);
            // The ids of the chosen invoices are recorded in excludedIds before any row is
            // selected.
            var selectedInvoices = this.TakeSelectedInvoices(clients);
            this.excludedIds.AddRange(selectedInvoices.Select(x => x.InvoiceId).ToArray());
            var t = Task.Run(() =>
            {
                // The selection happens through Invoke on the UI thread. If no invoke is needed,
                // the task does nothing and only the continuation runs.
                if (this.InvokeRequired)
                {
                    void update()
                    {
                        foreach (var invoice in selectedInvoices)
                        {
                            var index = this.invoiceGrid.GetRowHandle(invoice);
                            var isSelected = this.invoiceGrid.IsRowSelected(index);
                            // Rows that are already selected are skipped, so selecting the same
                            // invoice twice has no effect.
                            if (!isSelected)
                            {
                                this.invoiceGrid.SelectRow(index);
                            }
                        }
                    }

                    this.Invoke(update);
                }
            }).ContinueWith(this.OnReorderRequested);
        }
    }
}
