/*
 * Implements three grid actions on the selected toxicology orders: editing their tags, viewing the
 * billing transactions of the first selected order, and opening the edited billing orders for
 * them. Each action reads the grid's current items and returns quietly when there are none. It
 * then locks the parent form behind a splash, runs the service call on a worker thread through
 * Task.Run, and closes the splash before showing a modal dialog tracked against the parent form.
 * Tag editing and the billing-order view refresh the grid afterwards; the transaction view does
 * not.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private async void EditSelectedOrderTags()
        {
            SyncContext context = new SyncContext();
            // The list is taken before any splash is shown, so an empty selection leaves the form
            // untouched.
            List<ToxicologyOrderDTO> list = this.toxicologyOrders.GetItems().ToList<ToxicologyOrderDTO>();
            if (!list.Any<ToxicologyOrderDTO>())
            {
                return;
            }
            context.SelectedOrderIds = list.Select(DelegateCache.Instance.ReadOrderIdForFilter).ToList<int>();
            SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            context.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            using (context.OrderService)
            {
                using (RelationDialog scope = new RelationDialog())
                {
                    TagAccessDbRelation tagAccessDbRelation = new TagAccessDbRelation
                    {
                        ListIds = (context.SelectedOrderIds.Count == 1) ? await Task.Run<List<int>>(context.GetOrderTags) : new List<int>()
                    };
                    context.TagSelection = scope.ShowBrowserForSource<TagDTO, TagEditForm>(tagAccessDbRelation, ResourceStrings.GetString2(17576), DelegateCache.Instance.ApplyTagCodeSort, false);
                    // The splash is closed before the modal dialog opens so the dialog is not
                    // hidden behind the locked parent form.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(scope, this.gridEditor.ParentForm) != DialogResult.OK)
                    {
                        // Cancelling returns before any update, and the order grid is left as it
                        // was.
                        return;
                    }
                    try
                    {
                        // A failed update is logged and not rethrown, so the grid is still
                        // refreshed below whether or not the update succeeded.
                        await Task.Run(new Action(context.UpdateOrderTags));
                    }
                    catch (Exception exception)
                    {
                        LISLogger.WriteErrorLog(exception, null);
                        // The second entry records the affected order ids and the chosen tag ids,
                        // each joined into one line, so the failed change can be traced.
                        LISLogger.WriteErrorLog(ResourceStrings.GetString2(400859) + string.Join(ResourceStrings.GetString2(6235), context.SelectedOrderIds) + ResourceStrings.GetString2(400880) + string.Join(ResourceStrings.GetString2(6235), context.TagSelection.GetIds()));
                    }
                    SplashHelper.CloseSplash(true);
                    this.RefreshOrders();
                }
            }
        }

        private async void ShowSelectedOrderTransactions()
        {
            TransactionFilterContext context = new TransactionFilterContext();
            // Only the first item is used, even when several orders are selected.
            context.ToxicologyOrder = this.toxicologyOrders.GetItems().FirstOrDefault<ToxicologyOrderDTO>();
            if (context.ToxicologyOrder == null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            context.TransactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>();
            // The service stays open until the transactions dialog closes, because the dialog is
            // shown inside this block.
            using (context.TransactionService)
            {
                IList<int> list = await Task.Run<IList<int>>(context.GetTransactionIds);
                context.TransactionIds = list;
                bool @add = true;
                // The filter closes over the context, so a transaction is listed only if its Id is
                // among the ids loaded for this order.
                using (BillingTransactionsForm uIEntityList = new BillingTransactionsForm(@add, _ => context.TransactionIds.Contains(_.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    uIEntityList.SetDefaultMode();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(uIEntityList, this.gridEditor.ParentForm);
                }
            }
        }

        private async void ShowEditedBillingOrders()
        {
            List<ToxicologyOrderDTO> toxicologyOrders = this.toxicologyOrders.GetItems().ToList<ToxicologyOrderDTO>();
            if (!toxicologyOrders.Any<ToxicologyOrderDTO>())
            {
                return;
            }
            List<int> list = toxicologyOrders.Select(DelegateCache.Instance.ReadOrderIdForAudit).ToList<int>();
            SplashHelper.ShowSplashForm(this.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The form is built asynchronously from the order ids with the Edited status while the
            // splash is still shown.
            using (BillingOrdersForm billingOrdersForm = await BillingOrdersForm.ProcessOrdersAsync(list, BillingStatus.Edited, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(billingOrdersForm, this.gridEditor.ParentForm);
            }
            // The grid is refreshed after the dialog closes, so edits made in the billing orders
            // form are shown.
            this.RefreshOrders();
        }

        /// <summary>
        /// Carries the first selected order and the transaction service into the worker thread
        /// that loads the order's transaction ids.
        /// </summary>
        private sealed class TransactionFilterContext
        {
            public ToxicologyOrderDTO ToxicologyOrder;
            public TransactionService TransactionService;
            /// <summary>
            /// The transaction ids are set on the calling thread after the worker task returns, and
            /// the dialog's filter then reads them.
            /// </summary>
            public IList<int> TransactionIds;

            internal IList<int> GetTransactionIds()
            {
                return TransactionService.GetTransactionsByOrder(ToxicologyOrder.Id);
            }
        }
    }
}
