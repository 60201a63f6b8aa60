/*
 * Builds a fixed list of toxicology result view models from order tests, either directly or joined
 * to preview configs, and attaches a physician identifier to each. Identifier lookup runs inside
 * the constructors, so the physician map must be set before the results are built. Callers then
 * read all results or those for one order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public class ToxicologyNormalResultRegion : IToxicologyResult
    {
        private readonly IEnumerable<ToxicologyNormalResultViewModel> _results;

        /// <summary>
        /// Keyed by order id, then by physician id; when null, every identifier is empty.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, PhysicianOrderDTO>> _physicians;

        public ToxicologyNormalResultRegion(IEnumerable<M2MOrderTest> tests, Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicians = null, bool preview = false)
        {
            // Assigned before the query because ToList runs it at once and each item calls
            // GetPhysicianIdentifier, which reads this field.
            _physicians = physicians;
            _results = tests.Select(t => new ToxicologyNormalResultViewModel(t, preview)
                                             {PhysicianIdentifier = GetPhysicianIdentifier(t.OrderId, t.PhysicianId)}).ToList();
        }

        public ToxicologyNormalResultRegion(IEnumerable<M2MOrderTest> tests, IEnumerable<ToxicologyPreviewResultConfig> previewResults, Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicians = null)
        {
            _physicians = physicians;
            // Inner join on OrderId and TestId: tests with no matching config are dropped, and a
            // test matching two configs yields two results.
            _results = tests.Join(previewResults, t => new {t.OrderId, t.TestId}, p => new {p.OrderId, p.TestId},
                                  (t, p) => new ToxicologyNormalResultViewModel(t, p)
                                            {PhysicianIdentifier = GetPhysicianIdentifier(t.OrderId, t.PhysicianId)}).ToList();
        }

        public IList GetResultsByOrder(int orderId)
        {
            // Builds a new list on each call; an unknown order id gives an empty list.
            return _results.Where(t => t.OrderId == orderId).ToList();
        }

        public IList GetResults()
        {
            return _results.ToList();
        }

        private string GetPhysicianIdentifier(int orderId, int? physicianId)
        {
            // For order 7 and physician 3, the text is formatted only if the map holds key 7 and,
            // inside it, key 3.
            if (_physicians == null || physicianId == null || !_physicians.ContainsKey(orderId)) return string.Empty;

            return !_physicians[orderId].ContainsKey(physicianId.Value) ? string.Empty : string.Format(D.lm("stp3153"), _physicians[orderId][physicianId.Value].Identifier);
        }
    }
}
