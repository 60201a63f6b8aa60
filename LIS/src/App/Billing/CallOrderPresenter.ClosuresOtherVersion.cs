/*
 * Nested state holders that pair the owning presenter with call parameters, so their methods can
 * serve as predicates, query callbacks and task continuations. Call orders are loaded through
 * QueryCallOrders, and a CheckCompleted method hands a finished task's result to TryPrepareOrders.
 * ChainStep moves RunTaskChain one index forward each time it runs as a continuation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    internal partial class CallOrderPresenter
    {
        private sealed class CallOrderContext
        {
            public CallOrderPresenter Owner;
            public IEnumerable<int> Keys;

            internal void Execute()
            {
                Owner.ReleaseAllCalls();
            }

            /// <summary>
            /// Returns true when no pending order carries targetId, and also when pendingOrders is
            /// empty, since All is true for an empty sequence.
            /// </summary>
            internal bool NoneHasId(int targetId)
            {
                LisIdFilter filter = new LisIdFilter();
                filter.TargetId = targetId;
                return Owner.pendingOrders.All(filter.IsNotId);
            }

            internal ICollection<CallOrderDTO> QueryOrdersByIds()
            {
                // Keys is read inside the query predicate, so it must be set before this runs.
                return Owner.QueryCallOrders(order => Keys.Contains(order.Id));
            }

            /// <summary>
            /// Reads Result only after IsCompleted is true, so it does not block; an unfinished
            /// task yields false, and a finished load is prepared with threshold 0.
            /// </summary>
            internal bool CheckCompleted(Task<ICollection<CallOrderDTO>> loadTask)
            {
                if (loadTask.IsCompleted)
                {
                    return Owner.TryPrepareOrders(loadTask.Result, 0);
                }
                return false;
            }
        }

        private sealed class LisIdFilter
        {
            public int TargetId;

            internal bool IsNotId(CallOrderDTO order)
            {
                return order.Id != TargetId;
            }
        }

        private sealed class FilterReloadContext
        {
            public CallOrderPresenter Owner;
            public Expression<System.Func<Order, bool>> OrderQuery;
            public int Threshold;

            internal ICollection<CallOrderDTO> LoadOrders()
            {
                return Owner.QueryCallOrders(OrderQuery);
            }

            /// <summary>
            /// Works like CallOrderContext.CheckCompleted, but passes Threshold instead of 0.
            /// </summary>
            internal bool CheckCompleted(Task<ICollection<CallOrderDTO>> loadTask)
            {
                if (loadTask.IsCompleted)
                {
                    return Owner.TryPrepareOrders(loadTask.Result, Threshold);
                }
                return false;
            }
        }

        private sealed class PendingIdFilter
        {
            public List<int> PendingIds;

            internal bool ContainsKey(KeyValuePair<int, Task> entry)
            {
                return PendingIds.Contains(entry.Key);
            }
        }

        private sealed class ChainStep
        {
            public CallOrderPresenter Owner;
            public List<KeyValuePair<int, Task>> Chain;
            public int Step;

            /// <summary>
            /// Ignores the previous task and calls RunTaskChain with index Step + 1, for example 3
            /// when Step is 2.
            /// </summary>
            internal Task ContinueWithNext(Task previous)
            {
                return Owner.RunTaskChain(Chain, Step + 1);
            }
        }

        private sealed class CallOrderState
        {
            public CallOrderDTO CallOrder;
            public CallOrderPresenter Owner;
        }
    }
}
