/*
 * Three UI handlers act on the orders selected in orderSearchSource, and each returns early when
 * nothing is selected. They share one pattern: show a locked splash, do the slow work while
 * awaiting so the UI thread stays free, close the splash, then show any dialog modally. State that
 * the background work needs is carried in a ResultState or OrderContext object. The service stored
 * in that object is disposed when its using block ends.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        #region Methods

        #region Async Methods

        /// <summary>
        /// Shows the billing transactions of the first selected order.
        /// </summary>
        private async void ShowOrderTransactions()
        {
            var resultState = new ResultState();
            // Only the first selected order is used, and with no selection the method returns
            // before any splash opens.
            resultState.Order = orderSearchSource.GetItems().FirstOrDefault();
            if (resultState.Order == null) { return; }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The service is stored on resultState so GetTransactionIds, which runs on a worker
            // thread, can use it.
            using (resultState.TransactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                // The await resumes on the calling context with TransactionIds filled, so the
                // filter below sees the fetched list.
                resultState.TransactionIds = await Task.Run(() => resultState.GetTransactionIds());

                using (var transactionsForm = new BillingTransactionsForm(
                    true,
                    n => resultState.TransactionIds.Contains(n.Id),
                    false,
                    false,
                    BillingTransactionsForm.FormKinds.Off,
                    false,
                    null))
                {
                    transactionsForm.SetDefaultMode();
                    // The splash closes right before the modal dialog opens, so it never covers
                    // the dialog.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, gridEditor.ParentForm);
                }
            }
        }

        /// <summary>
        /// Moves the selected orders to invoicing and shows the processed orders.
        /// </summary>
        private async void ProcessSelectedOrders()
        {
            var selectedOrders = orderSearchSource.GetItems().ToList();
            if (!selectedOrders.Any()) { return; }

            // Each selected row is mapped to its key via GetKeyId before processing.
            var orderIds = selectedOrders.Select(DelegateCache.Instance.GetKeyId).ToList();

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.CreateInvoice, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ordersForm, gridEditor.ParentForm);
            }

            // The grid reloads only after the dialog closes, so its rows show the processed
            // orders.
            gridEditor.ReloadData();
        }

        /// <summary>
        /// Updates the primary physician of the selected orders.
        /// </summary>
        private async void UpdatePrimaryPhysicians()
        {
            var orderContext = new OrderContext();

            var selectedOrders = orderSearchSource.GetItems().ToList();
            if (!selectedOrders.Any()) { return; }

            orderContext.OrderIds = selectedOrders.Select(DelegateCache.Instance.GetOrderId3).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (orderContext.orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                // The update runs off the UI thread, and the service is disposed before the splash
                // closes.
                await Task.Run(() => orderContext.UpdatePrimaryPhysician());
            }

            SplashHelper.CloseSplash(true);
        }

        #endregion

        #endregion
    }
}
