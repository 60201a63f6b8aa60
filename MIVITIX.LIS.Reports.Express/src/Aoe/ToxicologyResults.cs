/*
 * Builds a fixed list of ratio-result view models from order tests, then returns all of them or
 * only those for one order. The three constructors apply the same filter: a test is kept only if
 * its type is neither Results nor Reflex and its toxicology type is Result. They differ only in
 * where the tests come from and how each view model is built.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DataExpress.Toxicology;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;

namespace Aoe
{
    internal class ToxicologyResults : IToxicologyResult
    {
        private readonly IList<RatioResultViewModel> _list;

        /// <summary>
        /// Extract ratio results from order tests
        /// </summary>
        public ToxicologyResults(IEnumerable<M2MOrderTest> list)
        {
            // The source here is a flat list of order tests, and hideAcceptedBy is always false.
            this._list = list.Where(m =>
                m.Test.Type != TestType.Results &&
                m.Test.Type != TestType.Reflex &&
                m.Test.ToxicologyType == ToxicologyType.Result
            ).Select(x => new RatioResultViewModel(x, false)).ToList();
        }

        /// <summary>
        /// Extract ratio results from Orders
        /// </summary>
        public ToxicologyResults(IEnumerable<Order> orders, bool hideAcceptedBy = false)
        {
            this._list = orders.SelectMany(x => x.Tests).Where(m =>
                m.Test.Type != TestType.Results &&
                m.Test.Type != TestType.Reflex &&
                m.Test.ToxicologyType == ToxicologyType.Result
            ).Select(x => new RatioResultViewModel(x, hideAcceptedBy)).ToList();
        }

        public ToxicologyResults(IEnumerable<Order> orders, IEnumerable<ToxicologyPreviewResultConfig> configs)
        {
            // The join is an inner join on the order ID and test ID pair. A test with no matching
            // config is dropped, and a test matching two configs yields two results.
            this._list = orders.SelectMany(x => x.Tests).Where(m =>
                m.Test.Type != TestType.Results &&
                m.Test.Type != TestType.Reflex &&
                m.Test.ToxicologyType == ToxicologyType.Result
            ).Join(configs,
                     r => new {r.OrderId, r.TestId}, c => new {c.OrderId, c.TestId},
                     (o, c) => new RatioResultViewModel(o, c))
                .ToList();
        }

        public IList GetResultsByOrder(int orderId)
        {
            // If the order has no results, an empty list is returned.
            return _list.Where(x => x.OrderId == orderId).ToList();
        }

        public IList GetResults()
        {
            return _list.ToList();
        }
    }
}
