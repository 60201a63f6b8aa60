using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class CaseConcurrencyView
    {
        /// <summary>
        /// True when every loaded order with one of these ids has all its results released, that
        /// is, its release percentage is at the maximum; ids of orders not loaded are ignored.
        /// </summary>
        private bool IsMaxResultReleasePercentage(IEnumerable<int> orderIds)
        {
            List<int> ids = orderIds.ToList();
            return OrderDataSource
                .Where(order => ids.Contains(order.Id))
                .All(DelegateCache.Instance.AreAllBatchResultsReleased);
        }
    }
}
