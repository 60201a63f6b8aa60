/*
 * Gathers specimen validity test results from orders into RatioResultViewModel rows for toxicology
 * reports. All three constructors apply the same filter, dropping complex tests and their parts
 * and keeping only the SpecimenValidity toxicology type. They differ in where the tests come from
 * and how preview data is supplied. The list is built once, and the getters hand back fresh
 * copies, optionally narrowed to one order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;

using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public class SpecimenValidityResultRegion : IToxicologyResult
    {
        /// <summary>
        /// Filled only in a constructor, and both getters return new lists, so callers changing
        /// those lists leave this one intact.
        /// </summary>
        private readonly IList<RatioResultViewModel> _results;

        /// <summary>
        /// For GetResultsByOrder
        /// </summary>
        public SpecimenValidityResultRegion(IEnumerable<Order> items, bool preview = false)
        {
            // Flattens every order's tests before filtering, and each view model receives the same
            // preview flag.
            _results = items.SelectMany(x => x.Tests)
                .Where(x => x.Test.Type != TestType.ComplexTestPart && x.Test.Type != TestType.ComplexTest && x.Test.ToxicologyType == ToxicologyType.SpecimenValidity)
                .Select(x => new RatioResultViewModel(x, preview)).ToList();
        }
        public SpecimenValidityResultRegion(IEnumerable<M2MOrderTest> items)
        {
            // Uses the tests as given without flattening orders, with preview always false.
            _results = items.Where(x => x.Test.Type != TestType.ComplexTestPart && x.Test.Type != TestType.ComplexTest && x.Test.ToxicologyType == ToxicologyType.SpecimenValidity)
                .Select(x => new RatioResultViewModel(x, false)).ToList();
        }

        /// <summary>
        /// For Preview
        /// </summary>
        public SpecimenValidityResultRegion(IEnumerable<Order> items, IEnumerable<ToxicologyPreviewResultConfig> previewResults)
        {
            // Inner join on order and test id: a test with no matching preview config is dropped,
            // and one matching two configs yields two rows.
            _results = items.SelectMany(x => x.Tests)
                .Where(x => x.Test.Type != TestType.ComplexTestPart && x.Test.Type != TestType.ComplexTest && x.Test.ToxicologyType == ToxicologyType.SpecimenValidity)
                .Join(previewResults,
                    x => new {x.OrderId, x.TestId},
                    y => new {y.OrderId, y.TestId},
                    (x, y) => new RatioResultViewModel(x, y)).ToList();
        }

        /// <summary>
        /// Returns an empty list when no result has this order id.
        /// </summary>
        public IList GetResultsByOrder(int orderId) => _results.Where(x => x.OrderId == orderId).ToList();

        public IList GetResults() => _results.ToList();
    }
}
