/*
 * Builds a StandardResultViewModel for each test, across all supplied orders, whose test has
 * result type Alpha, and serves those rows filtered by order id. The rows are built once in the
 * constructor, so later changes to the source orders are not reflected.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Standard;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Standard
{
    public class AlphaResultRegion
    {
        private IEnumerable<StandardResultViewModel> _results;

        public AlphaResultRegion(IEnumerable<Order> items)
        {
            Init(items);
        }

        public IEnumerable<StandardResultViewModel> GetResults(int orderId)
        {
            // Returns a fresh list on each call, and an empty list for an order with no Alpha
            // results.
            return _results.Where(c => c.OrderId == orderId).ToList();
        }

        /// <summary>
        /// Yields each order id once, in the order it first appears among the results.
        /// </summary>
        public IEnumerable<int> OrderIds => _results.GroupBy(c => c.OrderId).Select(c => c.Key);

        private void Init(IEnumerable<Order> items)
        {
            var lst = items.SelectMany(c => c.Tests)
                .Where(c => c.Test.ResultType == ResultType.Alpha)
                .ToList();
            _results = lst.Select(c => new StandardResultViewModel(c, false)).ToList();
        }
    }
}
