/*
 * Runs and tracks the refresh work for the call order grids. CreateOrderTasks builds one unstarted
 * task per order in pendingTasks, keyed by order id, and those tasks are later started either as a
 * sequential chain or all at once before results are loaded. Selection events on the order grid
 * turn the current selection count into a RecordPermissions object for ordersChangedHandler, and
 * isRunning suppresses that during bulk grid refreshes. Call ids are passed to concurrencyService
 * in the CallBag area, and expired orders whose tasks have completed are dropped from
 * pendingOrders and changesMonitors.
 */
using LIS.Express.Core;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class CallOrderPresenter
    {
        private void StartTasksForIds(List<int> idsToRun)
        {
            // Picks the pending tasks for the given ids, highest id first; ids with no task are
            // ignored.
            var filteredTasks = pendingTasks.Where(p => idsToRun.Contains(p.Key))
                                     .OrderByDescending(p => p.Key)
                                     .ToList();
            // An empty list must stop here, because RunTaskChain reads index 0 unconditionally.
            if (!filteredTasks.Any())
            {
                return;
            }

            RunTaskChain(filteredTasks, 0);
        }

        /// <summary>
        /// Starts the task at index i and, through a continuation, the next one once it finishes,
        /// so the tasks run one after another. Tasks already completed, running or queued are not
        /// started again, and the chain moves straight to the next index. For keys 7, 5, 3: task 7
        /// starts, its end starts 5, the end of 5 starts 3, and 3 as the last entry is simply
        /// started.
        /// </summary>
        private Task RunTaskChain(List<KeyValuePair<int, Task>> keyValuePairs, int i)
        {
            var kvp = keyValuePairs[i];
            var task = kvp.Value;
            if (i == keyValuePairs.Count - 1)
            {
                if (task.IsCompleted || task.Status == TaskStatus.Running || task.Status == TaskStatus.WaitingToRun)
                {
                    return task;
                }

                task.Start();
                return task;
            }

            if (task.IsCompleted || task.Status == TaskStatus.Running || task.Status == TaskStatus.WaitingToRun)
            {
                return RunTaskChain(keyValuePairs, i + 1);
            }

            // The returned task is the continuation, which finishes once the next link has been
            // started, not when the whole chain is done.
            var continueWith = task.ContinueWith(x => RunTaskChain(keyValuePairs, i + 1));
            task.Start();
            return continueWith;
        }

        private void CreateOrderTasks(IEnumerable<CallOrderDTO> callOrders)
        {
            foreach (var order in callOrders)
            {
                // Tasks are created unstarted and share cancellation.Token; an existing entry for
                // the same id is replaced.
                pendingTasks[order.Id] = new Task(() => RefreshOrder(order), cancellation.Token);
            }
        }

        public void UnlockCalls(IEnumerable<int> ids)
        {
            // ToList forces the sequence returned by AcquireLocks to be enumerated; the list
            // itself is discarded.
            concurrencyService.AcquireLocks<Call>(ids, ConcurrenceArea.CallBag).ToList();
        }

        private void LockCalls(IEnumerable<CallOrderDTO> callOrders)
        {
            // Collects the ids of every call under every result of the given orders and passes
            // them to ReleaseLocks in the CallBag area.
            List<CallResultDTO> results = callOrders.SelectMany(o => o.Results).SelectMany(r => r.Calls).ToList();

            var ids = results.Select(r => r.Id);
            concurrencyService.ReleaseLocks<Call>(ids, ConcurrenceArea.CallBag);
        }

        private void LockCalls(IEnumerable<CallOrderResultDTO> resultDTOs)
        {
            var ids = resultDTOs.SelectMany(r => r.Calls).Select(r => r.Id);

            concurrencyService.ReleaseLocks<Call>(ids, ConcurrenceArea.CallBag);
        }

        public void ReleaseAllCalls()
        {
            concurrencyService.RemoveExpiredLocks();
        }

        private void OnOrderRowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs openselectedEventargs)
        {
            // While isRunning is set, a bulk grid refresh is underway, and RemoveCompletedOrders
            // raises this once itself afterwards.
            if (isRunning || ordersChangedHandler == null)
            {
                return;
            }

            // With one selected row every flag but HasTriggueredRule is true; with three rows
            // Editable is false and the others true; with none they are all false.
            // HasTriggueredRule depends only on whether any result in GetRows has a non-empty
            // Rule.
            int selectedRowsCount = CallOrders.GetSelectedCount();
            bool unique = selectedRowsCount == 1;
            bool canTriggerRule = CallOrders.GetRows().SelectMany(value => value.Results).Any(co => !string.IsNullOrEmpty(co.Rule));
            bool atLeast = selectedRowsCount > 0;
            bool hasInternalComments = selectedRowsCount > 0;

            bool resendEnabled = selectedRowsCount > 0;

            RecordPermissions eventArgs = new RecordPermissions
            {
                Editable = unique,
                InternalComments = hasInternalComments,
                HasTriggueredRule = canTriggerRule,
                ViewRuleEnabled = atLeast,
                MarkAsCalledEnabled = atLeast,
                SendResultEnabled = resendEnabled
            };

            ordersChangedHandler(this, eventArgs);
        }

        private void OnResultRowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs openselectedEventargs)
        {
            // Without a subscriber nothing happens; otherwise a new ResultDisplaySettings with
            // default values is sent.
            if (refreshRequested == null)
            {
                return;
            }
            ResultDisplaySettings eventArgs = new ResultDisplaySettings();

            refreshRequested?.Invoke(this, eventArgs);
        }

        public void LoadResults()
        {
            // The results grid is emptied first so it shows no stale rows while the refresh tasks
            // are awaited.
            CallOrderResults.BindRows(new List<CallOrderResultDTO>());
            var selectedOrders = CallOrders.GetRows();
            var selectedIds = selectedOrders.Select(o => o.Id);
            CallOrderResultDTO[] resultOrderResults;
            if (pendingTasks != null)
            {
                // Created tasks are started here and then waited on with the running and queued ones, so
                // results are bound only after every selected order has been refreshed. This
                // blocks the calling thread until they finish.
                var waitTasks = pendingTasks.Where(p => selectedIds.Contains(p.Key))
                                            .Select(p => p.Value)
                                            .Where(p => p.Status == TaskStatus.Created)
                                            .ToList();

                foreach(var ts in waitTasks)
                {
                    ts.Start();
                }

                waitTasks.AddRange(pendingTasks.Where(p => selectedIds.Contains(p.Key)).Select(p => p.Value).Where(p => p.Status == TaskStatus.Running || p.Status == TaskStatus.WaitingToRun).ToArray());

                Task.WaitAll(waitTasks.ToArray());
            }
            // Results of all orders from GetRows are flattened and sorted by test group, then by
            // test within the group.
            resultOrderResults = selectedOrders
                                       .SelectMany(o => o.Results)
                                       .ToList()
                                       .OrderBy(r => r.TestGroupSort)
                                       .ThenBy(r => r.TestSort)
                                       .ToArray();
            CallOrderResults.BindRows(resultOrderResults);
            CallOrderResults.RefreshView();
        }

        public void RemoveCompletedOrders()
        {
            // Only orders whose task has completed and that are marked Expired are removed; their
            // pendingTasks entries stay.
            var completedIds = pendingTasks.Where(p => p.Value.IsCompleted)
                                           .Select(p => p.Key).ToList();
            CallOrderDTO[] expiredFiltered = pendingOrders.Where(s => completedIds.Contains(s.Id))
                                                    .Where(e => e.Expired).ToArray();
            // Their CallBag call ids go to ReleaseLocks before the orders leave pendingOrders.
            LockCalls(expiredFiltered);
            foreach (CallOrderDTO expired in expiredFiltered)
            {
                pendingOrders.Remove(expired);
                changesMonitors.Remove(expired.Id);
            }
            // isRunning makes OnOrderRowSelected return early during this refresh; the explicit
            // call at the end then recomputes the permissions once.
            isRunning = true;
            CallOrders.SetReadOnly(true);
            CallOrders.RefreshView();
            ResetCallOrderResults();
            isRunning = false;
            OnOrderRowSelected(CallOrders, new ExpressGridEditEntity.RowselectedEventArgs());
        }
    }
}
