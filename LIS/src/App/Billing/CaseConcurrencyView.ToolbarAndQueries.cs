using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class CaseConcurrencyView
    {
        /// <summary>
        /// Remove item: takes the selected orders off the order list.
        /// </summary>
        protected virtual void HandleCancelItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CanCloseForm())
                return;

            OrderList.DeleteSelectedRows3();
            OrderList.RefreshRows();
        }

        /// <summary>
        /// Clean orders: empties the order list.
        /// </summary>
        protected virtual void HandleSearchItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CanCloseForm())
                return;

            OrderList.RemoveRows<OrderResultViewModel>();
            OrderList.RefreshRows();
        }

        /// <summary>
        /// Search orders: opens the order search and loads the orders picked there.
        /// </summary>
        protected virtual void HandleHelpItemClick(object sender, ItemClickEventArgs e)
        {
            BtnLoadOrders_ItemClick(sender, e);
        }

        /// <summary>
        /// Find orders by patient: the same order search, where orders are found by their patient.
        /// </summary>
        protected virtual void OnToolbarItemClick(object sender, ItemClickEventArgs e)
        {
            BtnLoadOrders_ItemClick(sender, e);
        }

        /// <summary>
        /// Cases item: opens the cases of the selected orders.
        /// </summary>
        private void OnToolbarActionClick(object sender, ItemClickEventArgs e)
        {
            SelectCases();
        }

        /// <summary>
        /// Marks the given results reviewed and redraws the result list.
        /// </summary>
        protected async Task SelectResultIdsAsync(List<int> resultIds)
        {
            await MarkReviewedAsync(resultIds);
            ErrorProvider.RefreshRows();
        }

        /// <summary>
        /// Adds the loaded orders to the order list and queues their results, on the UI thread;
        /// false when the load did not complete or adding failed.
        /// </summary>
        private bool ProcessLoadedOrders(Task<ICollection<OrderResultViewModel>> findTask)
        {
            if (!findTask.IsCompleted)
                return false;

            var selector = new LoadOrderSelector { Owner = this, Orders = findTask.Result };
            try
            {
                InvokeOnUiThread3(selector.AddOrdersToLoad);
                return true;
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }

            return false;
        }

        /// <summary>
        /// Loads the orders with the given ids.
        /// </summary>
        private sealed class ContainsQuery
        {
            public CaseConcurrencyView Owner;
            public IEnumerable<int> OrderIds;

            internal ICollection<OrderResultViewModel> BuildContainsExpression()
            {
                List<int> ids = OrderIds.ToList();
                return Owner.GetOrders(order => ids.Contains(order.Id));
            }

            internal bool CheckLoadedResult(Task<ICollection<OrderResultViewModel>> findTask) => Owner.ProcessLoadedOrders(findTask);
        }

        /// <summary>
        /// Loads the orders matching a filter.
        /// </summary>
        private sealed class PredicateQuery
        {
            public CaseConcurrencyView Owner;
            public Expression<Func<OrderResultViewModel, bool>> Predicate;

            internal ICollection<OrderResultViewModel> GetOrders() => Owner.GetOrders(Predicate);

            internal bool CheckLoadedOrders(Task<ICollection<OrderResultViewModel>> findTask) => Owner.ProcessLoadedOrders(findTask);
        }

        /// <summary>
        /// Gives up this form's locks on the results of the given orders.
        /// </summary>
        private async Task RunAsync(IReadOnlyCollection<OrderResultViewModel> orders)
        {
            if (!orders.Any())
            {
                return;
            }

            List<int> testIds = orders
                .SelectMany(DelegateCache.Instance.GetResults)
                .Select(DelegateCache.Instance.GetRecordId)
                .ToList();
            await Task.Run(() => DataSource.ReleaseLocks<M2MOrderTest>(testIds, ConcurrenceArea));
        }

        /// <summary>
        /// Releases the results of the given orders and returns the ids of those orders.
        /// </summary>
        private async Task<IEnumerable<int>> FilterReleasableIdsAsync(IReadOnlyCollection<int> orderIds)
        {
            await ReleaseOrdersAsync(orderIds);
            return orderIds;
        }

        /// <summary>
        /// Gives up this form's locks on the given results.
        /// </summary>
        private async Task RunAsync(IReadOnlyCollection<ResultReleaseModel> results)
        {
            if (!results.Any())
            {
                return;
            }

            List<int> testIds = results.Select(DelegateCache.Instance.GetRecordId).ToList();
            await Task.Run(() => DataSource.ReleaseLocks<M2MOrderTest>(testIds, ConcurrenceArea));
        }
    }
}
