/*
 * A WinForms control that shows one patient's order history in a grid panel and offers toolbar
 * actions on the selected rows. InitializeForPatient must run first: it builds the grid
 * controller, its columns and bar items, and wires the selection and settings handlers. SetPatient
 * and ResetPatient later change the shared patientIdLoaded field, which the grid's source filter
 * reads. Each selection change runs SetGridOrderHistoryToolbarControl, which shows or hides
 * actions based on the selected rows, _orderId and patientIdLoaded. The actions open edit,
 * inquiry, new-order and requisition dialogs, and the settings-changed handler builds a patient
 * order history report.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.ViewModels.History;

namespace LIS.Express.Controls.Order.TabPatientHistoryTabs;

public class ExpressTabPatientOrderHistory : XtraUserControl
{
    #region Static Fields and Constants

    /// <summary>
    /// These names are used twice: when the bar items are added, and when their visibility is set
    /// later. With nameof, each value is the same text as its constant's identifier.
    /// </summary>
    private const string barButtomEdit = nameof(barButtomEdit);
    private const string barButtonInquiry = nameof(barButtonInquiry);
    private const string barButtonNewOrder = nameof(barButtonNewOrder);
    private const string barSubItemMoreOption = nameof(barSubItemMoreOption);
    private const string btnEditRequisition = nameof(btnEditRequisition);

    #endregion Static Fields and Constants

    #region Fields

    /// <summary>
    /// Order id given by the caller. If a selection contains this order,
    /// SetGridOrderHistoryToolbarControl hides the Edit item.
    /// </summary>
    private int? _orderId;

    /// <summary>
    /// Zero means no patient is loaded. The New Order click handler and toolbar refresh both check
    /// for it.
    /// </summary>
    private int patientIdLoaded;

    /// <summary>
    /// Controller returned by ProcessSelection. It stays null until InitializeForPatient runs, and
    /// SetPatient, the toolbar refresh and PrintSelectedOrders all call through it.
    /// </summary>
    private IGridController<PatientOrderHistoryGridDTO> gridTabPatientOrderHistoryGridView;

    private bool isTabInitialized = false;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// The panel control itself. Its name differs from the controller field only in the case of its
    /// first letter.
    /// </summary>
    private GridExportPanel GridTabPatientOrderHistoryGridView;

    #endregion Fields

    #region Constructors

    public ExpressTabPatientOrderHistory()
    {
        InitializeComponent();
    }

    #endregion Constructors

    #region Public Methods

    /// <summary>
    /// Returns early when the id equals the loaded one, so _orderId is not updated in that case.
    /// For example, SetPatient(5, 10) followed by SetPatient(5, 20) keeps 10.
    /// </summary>
    internal void SetPatient(int patientId, int? orderId = null)
    {
        if (patientId.Equals(patientIdLoaded))
            return;

        patientIdLoaded = patientId;
        _orderId = orderId;
        gridTabPatientOrderHistoryGridView.ClearSelection3();
    }

    internal void ResetPatient()
    {
        // Zeroing the id lets a later SetPatient with any non-zero id pass the equality check and
        // reload.
        patientIdLoaded = 0;
        GridTabPatientOrderHistoryGridView.ResetView();
    }

    #endregion Public Methods

    /// <summary>
    /// Sets the patient state before ProcessSelection runs, so the filter and click handlers read
    /// the right values from the first load on.
    /// </summary>
    internal void InitializeForPatient(int patientId, int? orderId = null)
    {
        IsTabInitialized = true;
        patientIdLoaded = patientId;
        _orderId = orderId;
        gridTabPatientOrderHistoryGridView =
            GridTabPatientOrderHistoryGridView.ProcessSelection<PatientOrderHistoryDTO, PatientOrderHistoryGridDTO>(gridCollection =>
            {
                // The lambda reads the patientIdLoaded field rather than a captured copy, so it
                // compares against whatever value was stored most recently.
                gridCollection
                    .WithSourceFilter(x => x.patientId == patientIdLoaded)

                    .AddColumn(t => t.Id, options => options
                        .WithCaption(ResourceStrings.GetString2(82514))
                        .WithVisible(false)
                        .HideFromCustomization(),
                        null, null, null, false, Priority2.None, null, false)

                    .AddColumn(t => t.Code, options => options.WithCaption(@"Order#"),
                        null, null, null, false, Priority2.None, null, false)

                    .AddColumn(t => t.Priority, options => options.WithCaption("Priority"),
                        null, null, null, false, Priority2.None, null, false)

                    .AddColumn(t => t.CollectionDate, options => options
                        .WithCaption(@"Collection Date")
                        .WithDisplayFormat("dd-MM-yyyy"),
                        null, null, null, false, Priority2.None, null, false)

                    .AddColumn(t => t.TestNames, options => options.WithCaption("Orders"),
                        null, null, null, false, Priority2.None, null, false)

                    .AddColumn(t => t.OrderPhysicians, options => options.WithCaption("Physician"),
                        null, null, null, false, Priority2.None, null, false)

                    .AddColumn(t => t.Status, options => options
                        .WithCaption("Status")
                        .WithAutoFilter(false),
                        null, null, null, false, Priority2.None, null, true)

                    .AddColumn(t => t.OrderBillingStatus, options => options
                        .WithCaption("Billing Status")
                        .WithAutoFilter(false),
                        null, null, null, false, Priority2.None, null, true)

                    .AddColumn(t => t.RequisitionCode, options => options
                        .WithCaption("Requisition#")
                        .WithVisible(false),
                        null, null, null, false, Priority2.None, null, false)

                    .AddBarItem(new LISBarItem()
                    {
                        Name = barButtomEdit,
                        Caption = "Edit",
                        Image = Properties.Resources.edit_oclimg16,
                        ClickEvent = async (sender, e) =>
                        {
                            // The splash is shown before the selection check, so both paths below
                            // must close it.
                            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413915), false, false);

                            var orderHistory = GetSelectedOrders().FirstOrDefault();

                            if (orderHistory == null)
                            {
                                SplashHelper.CloseSplash(true);
                                return;
                            }

                            using (var requisitionForm = new OrderRequisitionForm2())
                            {
                                // The splash is closed before awaiting the dialog so it does not
                                // stay on screen while the order form is open.
                                SplashHelper.CloseSplash(true);
                                await requisitionForm.ShowOrder(ParentForm, OrderEditSource.Default, orderHistory.Id, true);
                            }

                            // Runs only after the awaited form has been shown and the using block
                            // has disposed it.
                            gridTabPatientOrderHistoryGridView.ClearSelection3();
                        }
                    })

                    .AddBarItem(new LISBarItem()
                    {
                        Name = barButtonInquiry,
                        Caption = "Inquiry",
                        Image = Properties.Resources.inquiry_img,
                        ClickEvent = (sender, e) =>
                        {
                            // Keeps only revised, finalized or validated orders. The query is
                            // deferred until ToArray below. The Inquiry item is only shown when at
                            // least one selected status matches.
                            var orderIds = GetSelectedOrders()
                                .Where(x => x.Status == OrderStatus.Revised || x.Status == OrderStatus.Finalized || x.Status == OrderStatus.Validated)
                                .Select(x => x.Id);

                            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

                            using (var resultForm = OrderResultGridConfigurator.CreateForOrderIds(orderIds.ToArray()))
                            {
                                resultForm.StartPosition = FormStartPosition.CenterParent;
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(resultForm, ParentForm);
                            }
                        }
                    })

                    .AddBarItem(new LISBarItem()
                    {
                        Name = barButtonNewOrder,
                        Caption = "New Order",
                        Image = Properties.Resources.NewOrder1,
                        ClickEvent = async (sender, e) =>
                        {
                            // With no patient loaded, the click does nothing and shows no splash.
                            if (patientIdLoaded == 0)
                                return;

                            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

                            using (var requisitionForm = new OrderRequisitionForm2())
                            {
                                SplashHelper.CloseSplash(true);
                                await requisitionForm.ShowActiveOrdersWorkFlow(ParentForm, patientIdLoaded);
                            }

                            gridTabPatientOrderHistoryGridView.ClearSelection3();
                        }
                    })

                    .AddBarItem(new LISBarItem()
                    {
                        Name = barSubItemMoreOption,
                        Caption = "More...",
                        Children = new List<LISBarItem>()
                        {

                            new LISBarItem()
                            {
                                Name = btnEditRequisition,
                                Caption = "Edit Requisition",
                                Image = Properties.Resources.edit_oclimg16,

                                ClickEvent = async (sender, e) =>
                                {
                                    var orderHistory = GetSelectedOrders().FirstOrDefault();

                                    // Editing the requisition needs a linked entry id. Rows
                                    // without one are ignored, and the toolbar refresh hides this
                                    // item for them.
                                    if(orderHistory is null || orderHistory.RelatedEntryId is null)
                                        return;

                                    SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

                                    using (var presenter = new ExpressOrderRequisitionForm())
                                    {
                                        SplashHelper.CloseSplash(true);
                                        await presenter.OpenRequisitionAsync(orderHistory.RelatedEntryId.Value, true, ParentForm);
                                    }
                                }
                            }
                        }
                    });

            });

        // Every selection change recomputes which toolbar items are visible.
        GridTabPatientOrderHistoryGridView.SelectionChanged += (sender, args) => SetGridOrderHistoryToolbarControl();

        GridTabPatientOrderHistoryGridView.IsAutoRefresh = false;

        // New Order is made visible immediately. The other items wait for the first selection
        // change.
        gridTabPatientOrderHistoryGridView.SetColumnsVisible(true, new[] { barButtonNewOrder });

        // When the panel reports a settings change, PrintSelectedOrders runs and receives a
        // parameter dictionary that it does not read.
        GridTabPatientOrderHistoryGridView.AddSettingsChangedHandler(PrintSelectedOrders);
    }

    #region Event Handlers

    /// <summary>
    /// The controller is created in code rather than by the designer, so it is disposed here as
    /// well as the designer's components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
            gridTabPatientOrderHistoryGridView?.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Uses the values from GetRowHandles as order ids, matches them against entity Id and shows
    /// the matching orders in a modal report.
    /// </summary>
    private void PrintSelectedOrders(Dictionary<string, object> parameters)
    {
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

        var orderIds = gridTabPatientOrderHistoryGridView.GetRowHandles().ToList();

        // With no rows, the splash is closed and no service or report is created.
        if (!orderIds.Any())
        {
            SplashHelper.CloseSplash(true);
            return;
        }

        using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
        {
            // Contains runs against the materialized list, and the query is evaluated when the
            // report factory enumerates it.
            var orders = orderService.GetAllEntities().Where(x => orderIds.Contains(x.Id));

            using (var report = ReportFactory.Instance.CreateReport(orders, ReportTypeEnum.PatientOrderHistory, default(ReportFormat), null, null, null))
            {
                // The splash is closed only after the report exists, right before the modal dialog
                // blocks.
                report.BringToFront();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, ParentForm);
            }
        }
    }

    #endregion Event Handlers

    #region Methods

    /// <summary>
    /// Visibility rules, worked through: suppose _orderId is 7 and the grid shows one row, Id 7
    /// with status Finalized and no RelatedEntryId. Edit is hidden because that order is the
    /// caller's own. Inquiry is shown. New Order is shown only if a patient is loaded. Edit
    /// Requisition is hidden.
    /// </summary>
    private void SetGridOrderHistoryToolbarControl()
    {
        var orders = GetSelectedOrders().ToList();
        var statuses = orders.Select(x => x.Status).ToList();

        // This counts visible grid rows, not selected rows. With three rows displayed, it is false
        // even when one of them is selected.
        bool hasSelectedOrder = gridTabPatientOrderHistoryGridView.GetVisibleRowCount() == 1;

        // False whenever no order id was given, so in that case Edit depends only on
        // hasSelectedOrder.
        bool existOrderInGrid = _orderId.HasValue
                                && orders.Any(o => o.Id == _orderId.Value);

        gridTabPatientOrderHistoryGridView.SetColumnsVisible(
            hasSelectedOrder && !existOrderInGrid,
            new[] { barButtomEdit }
        );

        // Needs at least one visible row and at least one selected order in a revised, finalized
        // or validated state.
        gridTabPatientOrderHistoryGridView.SetColumnsVisible(
            (gridTabPatientOrderHistoryGridView.GetVisibleRowCount() > 0)
                 && statuses.Any(x => x == OrderStatus.Revised || x == OrderStatus.Finalized || x == OrderStatus.Validated)
            ,
            new[] { barButtonInquiry }
        );

        gridTabPatientOrderHistoryGridView.SetColumnsVisible(((patientIdLoaded > 0)), new[] { barButtonNewOrder });

        // Checks only the first selected order for a linked entry, which matches what the click
        // handler reads.
        gridTabPatientOrderHistoryGridView.SetColumnsVisible(
            hasSelectedOrder
            && orders.FirstOrDefault()?.RelatedEntryId != null,
            new[] { btnEditRequisition }
        );
    }

    /// <summary>
    /// Skips NotLoadedObject placeholders, which are rows not yet loaded, and unwraps each
    /// remaining row from its cross-thread proxy to its original row. The as cast gives null for
    /// any row that is not a history DTO. The result is a list, so callers can enumerate it more
    /// than once.
    /// </summary>
    private IEnumerable<PatientOrderHistoryGridDTO> GetSelectedOrders()
    {
        var gridView = GridTabPatientOrderHistoryGridView.GridView;
        var selectedRows = gridView.GetSelectedRows().Select(x => gridView.GetRow(x)).Where(x => x is not NotLoadedObject);
        return selectedRows.Select(x => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)x)?.OriginalRow as PatientOrderHistoryGridDTO).ToList();
    }

    /// <summary>
    /// Designer layout: one grid panel docked to fill the control, with single selection, full-row
    /// select, and export and print items hidden while the report item stays visible.
    /// </summary>
    private void InitializeComponent()
    {
        GridTabPatientOrderHistoryGridView = new GridExportPanel();
        SuspendLayout();
        // 
        // GridTabPatientOrderHistoryGridView
        // 
        GridTabPatientOrderHistoryGridView.BeforeColumnHeaderMouseClick = null;
        GridTabPatientOrderHistoryGridView.BeforeResetOrderMouseClick = null;
        GridTabPatientOrderHistoryGridView.FirstTextBox = null;
        GridTabPatientOrderHistoryGridView.SecondTextBox = null;
        GridTabPatientOrderHistoryGridView.DefaultSortingDirection = default(SortingDirection);
        GridTabPatientOrderHistoryGridView.Dock = DockStyle.Fill;
        GridTabPatientOrderHistoryGridView.FilterPanelEnabled = true;
        GridTabPatientOrderHistoryGridView.SelectedEntityId = null;
        GridTabPatientOrderHistoryGridView.EntityStatusSelection = EntityStatus.Active;
        GridTabPatientOrderHistoryGridView.GridStatus = null;
        GridTabPatientOrderHistoryGridView.SelectionLocked = false;
        GridTabPatientOrderHistoryGridView.IsReady = false;
        GridTabPatientOrderHistoryGridView.Location = new Point(0, 0);
        GridTabPatientOrderHistoryGridView.Margin = new Padding(3, 4, 3, 4);
        GridTabPatientOrderHistoryGridView.MultiSelect = false;
        GridTabPatientOrderHistoryGridView.Name = ResourceStrings.GetString2(8803);
        GridTabPatientOrderHistoryGridView.OtherReportParams = null;
        GridTabPatientOrderHistoryGridView.ReportFormat = default(ReportFormat);
        GridTabPatientOrderHistoryGridView.ReportType = default(ReportTypeEnum);
        GridTabPatientOrderHistoryGridView.ColumnLayout = SortOrder2.None;
        GridTabPatientOrderHistoryGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        GridTabPatientOrderHistoryGridView.ShowRowIndicator = false;
        GridTabPatientOrderHistoryGridView.ExportItemVisible = false;
        GridTabPatientOrderHistoryGridView.PrintItemVisible = false;
        GridTabPatientOrderHistoryGridView.Size = new Size(1005, 624);
        GridTabPatientOrderHistoryGridView.TabIndex = 0;
        GridTabPatientOrderHistoryGridView.ReportItemVisible = true;
        // 
        // ExpressTabPatientOrderHistory
        // 
        AutoScaleDimensions = new SizeF(7F, 16F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(GridTabPatientOrderHistoryGridView);
        Name = ResourceStrings.GetString2(382394);
        Size = new Size(1005, 624);
        ResumeLayout(false);
    }

    #endregion Methods

    #region Properties

    /// <summary>
    /// Set to true only by InitializeForPatient, and it never goes back to false, so callers can
    /// use it to avoid building the grid twice.
    /// </summary>
    internal bool IsTabInitialized
    {
        get
        {
            return isTabInitialized;
        }
        private set
        {
            isTabInitialized = value;
        }
    }

    #endregion Properties
}
