/*
 * Reloads, filters and reselects rows in the call-order grid, running the loading and filtering
 * work on the thread pool through Task.Run. Small context objects carry the presenter reference
 * and the filter inputs into that background work. Back on the awaiting code, the shared
 * pendingOrders collection is pushed to CallOrders. The isRunning flag is raised only while the
 * grid's data is being replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using LIS.Express.Core.ExpressGridEditEntity;

namespace App.Billing
{
    internal partial class CallOrderPresenter
    {
        public delegate void ActionStateChangedHandler(object sender, RecordPermissions args);

        public delegate void GridActionEventHandler(object sender, ResultDisplaySettings arg);

        private async Task ReloadFilteredAsync(Expression<Func<Order, bool>> predicate, int selectedId)
        {
            var context = new FilterReloadContext
            {
                Owner = this,
                OrderQuery = predicate,
                Threshold = selectedId
            };

            // The continuation turns the load result into a bool, and on false the method returns
            // without touching the grid.
            if (!await Task.Run<ICollection<CallOrderDTO>>(context.LoadOrders).ContinueWith<bool>(context.CheckCompleted)) return;

            isRunning = true;
            CallOrders.SetDataSource(pendingOrders);
            isRunning = false;
        }

        private async Task<bool> UpdateCallTimesAsync()
        {
            return await Task.Run<bool>(UpdateCallTimes);
        }

        internal async Task ReloadOrdersAsync()
        {
            var query = new OrderQueryClosure { Owner = this };
            // The ids are copied, ordered by index, before pendingOrders is cleared below; without
            // this snapshot the query would have nothing to rebuild from.
            query.OrderIds = pendingOrders
                .OrderBy<CallOrderDTO, int>(DelegateCache.Instance.GetIndex)
                .Select<CallOrderDTO, int>(DelegateCache.Instance.GetOrderIdOf)
                .ToList();

            pendingOrders.Clear();
            pendingTasks.Clear();

            if (!await Task.Run<ICollection<CallOrderDTO>>(query.BuildOrderFilter).ContinueWith<bool>(query.ContainsOrderTask)) return;

            isRunning = true;
            CallOrders.ReloadData(true);
            CallOrders.RefreshData();
            ResetCallOrderResults();
            isRunning = false;

            // After the reload the row-selected handler is invoked directly with empty args, so
            // selection-dependent state follows the new grid contents.
            OnOrderRowSelected(CallOrders, new RowselectedEventArgs());
        }

        private async Task ShowOrdersAsync(IEnumerable<int> sortedIds)
        {
            var display = new DisplayFilterContext
            {
                OrderIds = sortedIds,
                Owner = this
            };
            // Where is deferred, so this filter runs only when Orders is enumerated, not at this
            // assignment.
            display.Orders = pendingOrders.Where(display.IsInOrderIdList);

            await Task.Run<bool>(display.ApplyOrders);

            isRunning = true;
            CallOrders.SetDataSource(pendingOrders);
            CallOrders.UpdateLayout();
            CallOrders.RefreshData();
            isRunning = false;

            OnOrderRowSelected(CallOrders, new RowselectedEventArgs());
        }

        private async Task SelectMatchingOrdersAsync(IEnumerable<int> sortedIds, IEnumerable<int> sourceIds)
        {
            var intersect = new IntersectContext
            {
                OrderIds = sortedIds,
                Owner = this
            };
            // Materialized once so the later Intersect works on a fixed list.
            var idList = sourceIds.ToList();
            intersect.Results = pendingOrders
                .SelectMany<CallOrderDTO, CallOrderResultDTO>(DelegateCache.Instance.GetResultsList)
                .Where(intersect.IsInOrderIds);

            await Task.Run<bool>(intersect.ApplyResults);

            CallOrders.SetDataSource(pendingOrders);
            var orderIds = pendingOrders.Select<CallOrderDTO, int>(DelegateCache.Instance.GetOrderIdList);
            // Keeps only requested ids still present, for example source ids {3,5} against loaded
            // ids {5,7} selects just 5.
            idList = idList.Intersect(orderIds).ToList();
            CallOrders.SelectRows(idList);
        }

        /// <summary>
        /// Being async void, callers cannot await completion or observe exceptions from the load.
        /// </summary>
        private async void RefreshOrders()
        {
            await Task.Run(new Action(LoadPendingOrders));
        }
    }
}
