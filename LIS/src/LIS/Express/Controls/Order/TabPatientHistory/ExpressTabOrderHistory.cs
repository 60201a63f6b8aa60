/*
 * Shows a patient's order history in a read-only grid with edit, inquiry and new-order buttons,
 * plus a print action. SetPatient stores the patient id and an optional order id, then
 * LoadDatasource runs the history query on a background task, sorts it by Id descending and binds
 * it. Each row selection change calls UpdateActionButtons, which shows or hides the buttons based
 * on the rows GetRows returns, the selection count and _reloadId. The edit and new-order handlers
 * open the order form, then clear the grid and reload it for the stored patient. ClearAll resets
 * the control to its empty state, where _reloadId is -1.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using ReportTypeEnum = MIVITIX.Core.Shared.Enums.ReportTypeEnum;

#endregion

namespace LIS.Express.Controls.Order.TabPatientHistory
{
  public class ExpressTabOrderHistory : XtraUserControl
  {
    #region Consts

    /// <summary>
    /// These names are used both as the bar item Name values in InitOrdersColumns and as the keys
    /// passed to SetColumnsVisibility, so each pair must match exactly.
    /// </summary>
    private const string c_InquiryName   = "barButtonInquiry";
    private const string c_EditName      = "barButtomEdit";
    private const string c_NewOrderName  = "barButtonNewOrder";

    #endregion

    #region Fields

    /// <summary>
    /// Set by SetPatient. When this id is among the rows GetRows returns, UpdateActionButtons hides
    /// the edit button.
    /// </summary>
    private int? _orderIdToSelect;
    /// <summary>
    /// True after SetPatient and false after ClearAll. IsInit reports this value.
    /// </summary>
    private bool _init;
    private IGridPresenter<OrderHistoryDTO> _orderHistoryGridedit;
    /// <summary>
    /// Replaced on every LoadDatasource call. Dispose cancels the latest one so a pending load
    /// skips binding.
    /// </summary>
    private CancellationTokenSource _canceltoken;
    private System.ComponentModel.IContainer components;
    private ExpressGridEditEntity gridEditOrders;
    /// <summary>
    /// Holds the current patient id, with -1 meaning none. The new-order button is shown only when
    /// this is above zero, and its handler returns early when it is -1.
    /// </summary>
    private int _reloadId = -1;

    #endregion

    #region Constructors

    public ExpressTabOrderHistory()
    {
      InitializeComponent();
      // Must run after InitializeComponent, because gridEditOrders is created there.
      InitGridEdit();
    }

    private void InitGridEdit()
    {
      _orderHistoryGridedit = gridEditOrders.CreateGridBuilder<OrderHistoryDTO>(InitOrdersColumns);
      // The new-order button starts out visible before any patient is set. Its click handler
      // guards against that case by checking _reloadId.
      _orderHistoryGridedit.SetColumnsVisibility(true, new[] { c_NewOrderName });

      gridEditOrders.RowSelected += OnRowSelectedChanged;

      gridEditOrders.OnPrintClick(PrintOrderHistory);
    }

    #endregion

    #region Properties

    public bool IsInit() => _init;

    #endregion

    #region ExpressTabInquiryContainer Methods

    public async Task SetPatient(int patientId, int? orderId = null)
    {
      SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

      // _reloadId is stored before the load so that the edit and new-order handlers can later
      // reload the same patient.
      _init            = true;
      _reloadId        = patientId;
      _orderIdToSelect = orderId;

      await LoadDatasource(patientId);

      SplashHelper.CloseSplash(true);
    }

    public async Task LoadDatasource(int patientId)
    {
      using var ctx = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();

      // If cancellation is requested while the query runs, for example by Dispose, the check after
      // the await skips binding. A cancellation before the task starts makes the await throw
      // instead.
      _canceltoken = new CancellationTokenSource();
      // The query runs on the thread pool and the results are ordered newest Id first, so ids 3,
      // 7, 5 bind as 7, 5, 3. The service context stays open until the awaited query has finished,
      // because the using declaration ends with the method.
      var result = await Task.Run(() => ctx.GetOrderHistoryByPatient(patientId).OrderByDescending(o => o.Id).ToList(), _canceltoken.Token);

      if (_canceltoken.IsCancellationRequested) return;

      _orderHistoryGridedit.BindRows(result);
    }

    private void UpdateActionButtons()
    {
      IList<OrderHistoryDTO> selectedItems = _orderHistoryGridedit.GetRows().ToList();
      var lstStatus = selectedItems.Select(o => o.Status).ToList();

      // Edit needs exactly one selected row and no row matching _orderIdToSelect. For example,
      // with order 42 passed to SetPatient and row 42 among the rows, edit stays hidden even with
      // a single selection.
      var singleSelection = _orderHistoryGridedit.GetSelectedCount() == 1;
      var isOrderToSelect = _orderIdToSelect.HasValue && selectedItems.Any(o => o.Id == _orderIdToSelect.Value);

      //Allow edit
      _orderHistoryGridedit.SetColumnsVisibility(singleSelection && !isOrderToSelect, new[] { c_EditName });

      //Allow inquiry
      _orderHistoryGridedit.SetColumnsVisibility(
        _orderHistoryGridedit.GetSelectedCount() > 0 && lstStatus.Any(status => status is OrderStatus.Received or OrderStatus.Done or OrderStatus.Verified),
        new[] { c_InquiryName });

      //Allow new order
      _orderHistoryGridedit.SetColumnsVisibility(_reloadId > 0, new[] { c_NewOrderName });
    }

    /// <summary>
    /// After this, IsInit returns false and the new-order handler returns without doing anything
    /// until SetPatient is called again.
    /// </summary>
    public void ClearAll()
    {
      gridEditOrders.Clear();
      _orderHistoryGridedit.FilterRows(item => item.Id >= 0);

      _init     = false;
      _reloadId = -1;
    }

    #endregion

    #region Events

    /// <summary>
    /// The splash covers the form's construction and is closed before the form shows. The form is
    /// disposed once the workflow completes, and the grid is then cleared and reloaded so any new
    /// order appears.
    /// </summary>
    private async void barButtonNewOrder_ItemClick(object? sender, EventArgs e)
    {
      if (_reloadId == -1) return;

      SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

      using (var frmOrder = new OrderRequisitionForm2())
      {
        SplashHelper.CloseSplash(true);
        await frmOrder.ShowActiveOrdersWorkFlow(this.ParentForm, _reloadId);
      }

      SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

      gridEditOrders.Clear();
      await LoadDatasource(_reloadId);

      SplashHelper.CloseSplash(true);
    }

    private void OnRowSelectedChanged(object? sender, RowselectedEventArgs e) => UpdateActionButtons();

    /// <summary>
    /// Only rows in Received, Done or Verified status are passed to the result window, which
    /// matches the condition that makes this button visible. Rows in other statuses are left out.
    /// </summary>
    private void barButtonInquiry_ItemClick(object? sender, EventArgs e)
    {
      IEnumerable<int> lstOrderIds = _orderHistoryGridedit.GetRows()
                                                          .Where(o => o.Status is OrderStatus.Received or OrderStatus.Done or OrderStatus.Verified).Select(o => o.Id);

      SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

      using var winReport = OrderResultGridConfigurator.CreateForOrderIds(lstOrderIds.ToArray());
      winReport.StartPosition = FormStartPosition.CenterParent;

      SplashHelper.CloseSplash(true);

      // The result window is shown modally over the parent form and is disposed when the method
      // ends, through its using declaration.
      WinFormsHelpers.ShowDialogTracked(winReport, this.ParentForm);
    }

    private async void barButtonEdit_ItemClick(object? sender, EventArgs e)
    {
      SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413915), false, false);

      // Edits the first row GetRows returns. With no rows, the splash is closed and nothing opens.
      var orderDTO = _orderHistoryGridedit.GetRows().FirstOrDefault();
      if (orderDTO == null)
      {
        SplashHelper.CloseSplash(true);
        return;
      }

      using (var frmOrder = new OrderRequisitionForm2())
      {
        SplashHelper.CloseSplash(true);
        // Opens the order in the requisition form. Afterwards the grid is rebuilt from _reloadId
        // rather than from this order's data.
        await frmOrder.ShowOrder(this.ParentForm, OrderEditSource.Default, orderDTO.Id, true);
      }

      SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

      gridEditOrders.Clear();
      await LoadDatasource(_reloadId);

      SplashHelper.CloseSplash(true);
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Id, Tests and Physicians are bound but hidden and kept out of column customization, while
    /// DisplayTests and DisplayPhysicians are the visible versions. RelatedEntryCode is hidden but
    /// can still be shown by the user. Each bar item's Name comes from a constant so that
    /// UpdateActionButtons can toggle it.
    /// </summary>
    private void InitOrdersColumns(IGridView<OrderHistoryDTO> gridView)
    {
      gridView.SetDataSourceWithType(GridDataSourceType.List, new List<OrderHistoryDTO>())
              .ConfigureGrid(columns => columns
                .AddTextColumn(item => item.Id,
                               column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.Tests,
                               column => column.WithCaption(ResourceStrings.GetString2(18281)).WithVisible(false).HideFromCustomization(),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.Physicians,
                               column => column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false).HideFromCustomization(),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.Code,
                               column => column.WithCaption(ResourceStrings.GetString2(151298)),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.Priority,
                               column => column.WithCaption(ResourceStrings.GetString2(146692)),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.CollectionDate,
                               column => column.WithCaption(ResourceStrings.GetString2(109136)).WithDisplayFormat("dd/MM/yyyy HH:mm"),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.DisplayTests,
                               column => column.WithCaption(ResourceStrings.GetString2(18281)),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.DisplayPhysicians,
                               column => column.WithCaption(ResourceStrings.GetString2(18080)),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.Status,
                               column => column.WithCaption(ResourceStrings.GetString2(13842)),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.BillingStatus,
                               column => column.WithCaption(ResourceStrings.GetString2(171959)),
                               null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(item => item.RelatedEntryCode,
                               column => column.WithCaption(ResourceStrings.GetString2(58442)).WithVisible(false),
                               null, null, null, null, false, Priority2.None, null, false))
              .SetShowGroupPanel(true)
              .SetAutoFilter(false)
              .AddBarItem(new LISBarItem
              {
                Name       = c_EditName,
                Caption    = ResourceStrings.GetString2(161678),
                Image      = LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = barButtonEdit_ItemClick
              })
              .AddBarItem(new LISBarItem
              {
                Name       = c_InquiryName,
                Caption    = ResourceStrings.GetString2(16230),
                Image      = LIS.Properties.Resources.inquiry_img,
                ClickEvent = barButtonInquiry_ItemClick
              })
              .AddBarItem(new LISBarItem
              {
                Name       = c_NewOrderName,
                Caption    = ResourceStrings.GetString2(382338),
                Image      = LIS.Properties.Resources.NewOrder1,
                ClickEvent = barButtonNewOrder_ItemClick
              });
    }

    private void PrintOrderHistory(Dictionary<string, object?> dateSelection)
    {
      using (var ctx = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
      {
        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

        // Printing uses the ids of the grid's rows. With an empty grid, the splash is closed and
        // no report is created.
        var lstOrderIds = _orderHistoryGridedit.GetRowIds().ToList();

        if (!lstOrderIds.Any())
        {
          SplashHelper.CloseSplash(true);
          return;
        }

        // The query stays deferred. The report is created inside the using block, so the service
        // context is still open when the report reads from the query.
        IQueryable<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order> lstOrders = ctx.GetAllEntities()
                                         .Where(predicate: item => lstOrderIds.Contains(item.Id));

        using var winReport = ReportFactory.Instance.CreateReport(lstOrders, ReportTypeEnum.OrderHistoryByPatient, default(ReportFormat), null, null, null);
        winReport.BringToFront();
        SplashHelper.CloseSplash(true);
        WinFormsHelpers.ShowDialogTracked(winReport, this.ParentForm);
      }
    }  

    #endregion

    #region Events

    protected override void Dispose(bool disposing)
    {
      // Cancelling before anything is disposed lets an in-flight LoadDatasource see the request
      // and skip binding to the grid.
      _canceltoken?.Cancel();
      _canceltoken?.Dispose();

      if (disposing) components?.Dispose();

      // The grid presenter is disposed whatever the value of disposing, unlike the designer
      // components.
      _orderHistoryGridedit.Dispose();

      base.Dispose(disposing);
    }
    #endregion

    #region Designer

    /// <summary>
    /// The grid fills the control and is set both non-editable and read-only. Its name and the
    /// control's name are read from resource strings.
    /// </summary>
    private void InitializeComponent()
    {
      this.gridEditOrders = new ExpressGridEditEntity();
      this.SuspendLayout();
      // 
      // gridEditOrders
      // 
      this.gridEditOrders.CurrentReportType = default(ReportTypeEnum);
      this.gridEditOrders.Dock = DockStyle.Fill;
      this.gridEditOrders.Editable = false;
      this.gridEditOrders.Location = new Point(0, 0);
      this.gridEditOrders.Name = ResourceStrings.GetString2(8803);
      this.gridEditOrders.ReadOnly = true;
      this.gridEditOrders.ShowRadioButtonFilters = false;
      this.gridEditOrders.Size = new Size(672, 275);
      this.gridEditOrders.TabIndex = 0;
      // 
      // ExpressTabOrderHistory
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.gridEditOrders);
      this.Name = ResourceStrings.GetString2(382293);
      this.Size = new Size(672, 275);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
