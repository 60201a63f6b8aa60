/*
 * Keeps only the order tests whose result type is Ag_Rx and wraps each in a
 * StandardResultViewModel, built with either a preview flag or a matching preview config. Callers
 * can then read all results, the results for one order, or the distinct order ids.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Standard;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public class AlphaToxicologyResultRegions : IToxicologyResult
    {
        private IEnumerable<StandardResultViewModel> _results;
        public AlphaToxicologyResultRegions(IEnumerable<Order> items, bool preview = false)
        {
            var results = items.SelectMany(c => c.Tests).Where(t => t.Test.ResultType == ResultType.Ag_Rx).ToList();
            _results = results.Select(r => new StandardResultViewModel(r,preview)).ToList();
        }

        public AlphaToxicologyResultRegions(
            IEnumerable<Order> items,
            IEnumerable<StandardPreviewResultConfig> previewResults)
        {
            var results = items.SelectMany(c => c.Tests).Where(t => t.Test.ResultType == ResultType.Ag_Rx).ToList();

                // Inner join on OrderId and TestId. A result with no matching config is dropped,
                // and a result that matches two configs yields two view models.
                _results = results.Join(
                previewResults,
                r => new { r.OrderId, r.TestId },
                config => new { config.OrderId, config.TestId },
                (r, config) => new StandardResultViewModel(r, config)).ToList();
            }

        public IList GetResults()
        {
            // Builds a new list on each call, so the stored results stay unchanged.
            return _results.ToList();
        }

        public IList GetResultsByOrder(int orderId)
        {
            return _results.Where(c => c.OrderId == orderId).ToList();
        }

        /// <summary>
        /// Lists each order id once, in first-seen order, and is recomputed on every read.
        /// </summary>
        public IEnumerable<int> OrderIds => _results.GroupBy(c => c.OrderId).Select(c => c.Key);
    }
}
