/*
 * Provides menu actions for the orders selected in the grid: showing the first selected order's
 * billing transactions, opening the billing orders form for all selected orders, and updating
 * their primary physician. Each action returns early when nothing is selected and shows a splash
 * while it works. Service calls run on a background thread through a small context object whose
 * fields are filled on the UI thread first. The splash is closed before any modal dialog opens.
 */
#nullable disable
#pragma warning disable 1591

namespace App.Billing;

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.LIS.Environment;

internal partial class BillingOrderExporter : GridForm {
  /// <summary>
  /// Construction and showing are done together, so callers get the form only after ShowFormAsync
  /// has finished for the billing order entry kind.
  /// </summary>
  public static async Task<BillingOrderExporter> CreateAsync() {
    var instance = new BillingOrderExporter();
    await instance.ShowFormAsync(FormEnum.BillingOrderEntry);
    return instance;
  }

  /// <summary>
  /// Only the first selected order is used, and any others are ignored. The transaction service is
  /// disposed at the end of its using block, so it stays alive until the dialog closes.
  /// </summary>
  async void ShowSelectedOrderTransactions() {
    var context = new BillingContext();
    context.order = GetSelectedOrders().FirstOrDefault();
    if (context.order == null)
      return;

    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false,
      false, ParentFormState.Unlocked);
    using (context.transactionService =
           GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>()) {
      // The lookup runs off the UI thread. The ids must be stored before the form is built,
      // because the form's filter reads context.transactionIds for each transaction.
      context.transactionIds = await Task.Run<IList<int>>(context.GetTransactionIds);

      using var transactionsForm = new BillingTransactionsForm(true,
        x => context.transactionIds.Contains(x.Id), false, false, BillingTransactionsForm.FormKinds.Off, false,
        null);
      transactionsForm.SetDefaultMode();
      SplashHelper.CloseSplash(true);
      WinFormsHelpers.ShowDialogTracked(transactionsForm, reportGrid.Options);
    }
  }

  /// <summary>
  /// All selected order ids are passed with the Pending status. The parent view is refreshed after
  /// the dialog closes so that edits made in it show up.
  /// </summary>
  async void OpenBillingOrdersForSelection() {
    var orders = GetSelectedOrders().ToList();
    if (!orders.Any())
      return;

    var orderIds = orders.Select(x => x.Id).ToList();

    SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false,
      false, ParentFormState.Unlocked);
    using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.Pending, false)) {
      SplashHelper.CloseSplash(true);
      WinFormsHelpers.ShowDialogTracked(ordersForm, reportGrid.Options);
    }

    RefreshParentView();
  }

  async void UpdatePrimaryPhysicianForSelection() {
    var context = new OrderContext();
    var orders = GetSelectedOrders().ToList();
    if (!orders.Any())
      return;

    context.orderIds = orders.Select(x => x.Id).ToList();

    // This splash is shown over this form rather than over the grid's options.
    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false,
      ParentFormState.Unlocked);
    // The update is awaited inside the using block, so it finishes before the service is disposed,
    // and the splash closes only after that.
    using (context.orderService =
           GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
      await Task.Run(context.UpdatePrimaryPhysician);

    SplashHelper.CloseSplash(true);
  }

  /// <summary>
  /// The order whose billing transactions are shown, and the transactions found for it.
  /// </summary>
  private sealed class BillingContext {
    public BillingOrderSearchDTO order;
    public TransactionService transactionService;
    public IList<int> transactionIds;

    /// <summary>
    /// Reads both order and transactionService, so both must be set before this runs on the worker
    /// thread.
    /// </summary>
    internal IList<int> GetTransactionIds() {
      return transactionService.GetTransactionsByOrder(order.Id);
    }
  }

  /// <summary>
  /// The orders whose primary physician is brought up to date.
  /// </summary>
  private sealed class OrderContext {
    public List<int> orderIds;
    public OrderService orderService;

    /// <summary>
    /// Needs orderIds and orderService to be set before it is started on the worker thread.
    /// </summary>
    internal void UpdatePrimaryPhysician() {
      orderService.UpdatePrimaryPhysicianToOrder(orderIds);
    }
  }
}
