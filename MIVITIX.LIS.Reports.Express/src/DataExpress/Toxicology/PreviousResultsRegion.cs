using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    /// <summary>
    /// The previous-results region of the toxicology reports (ToxicologyRegions, ToxicologyPreviewRegions): for each
    /// positive test of the orders, up to four earlier released positive results of the same test for the same patient,
    /// newest first.
    /// </summary>
    public class PreviousResultsRegion : IToxicologyResult
    {
        private readonly IList<PreviousPositiveResults> _results;

        public PreviousResultsRegion(IEnumerable<M2MOrderTest> items, IUnitOfWork context, ReportParams reportParams)
        {
            var positives = items.Where(c => c.Order != null && c.ValidRun != null && c.ValidRun.SpecialResult == "Positive").ToList();
            var patientIds = positives.Select(c => c.Order.PatientId).Distinct().ToList();
            var testIds = positives.Select(c => c.TestId).Distinct().ToList();
            var earlier = positives.Count == 0
                ? new List<M2MOrderTest>()
                : context.GetRepository<M2MOrderTest>().GetAll(true)
                    .Where(c => patientIds.Contains(c.Order.PatientId) && testIds.Contains(c.TestId) && c.Released
                                && c.ValidRun != null && c.ValidRun.SpecialResult == "Positive")
                    .ToList();

            _results = positives.Select(test =>
            {
                var previous = earlier
                    .Where(c => c.Order.PatientId == test.Order.PatientId && c.TestId == test.TestId
                                && c.Order.CollectionDate < test.Order.CollectionDate)
                    .OrderByDescending(c => c.Order.CollectionDate)
                    .Take(4)
                    .Select(c => new { Date = c.Order.CollectionDate?.ToShortDateString(), Result = c.ResultFormatted() })
                    .ToList();
                return new PreviousPositiveResults
                {
                    OrderId = test.OrderId,
                    TestShortName = test.Test?.ShortName,
                    PreviousCollectionDate1 = previous.ElementAtOrDefault(0)?.Date,
                    PreviousResult1 = previous.ElementAtOrDefault(0)?.Result,
                    PreviousCollectionDate2 = previous.ElementAtOrDefault(1)?.Date,
                    PreviousResult2 = previous.ElementAtOrDefault(1)?.Result,
                    PreviousCollectionDate3 = previous.ElementAtOrDefault(2)?.Date,
                    PreviousResult3 = previous.ElementAtOrDefault(2)?.Result,
                    PreviousCollectionDate4 = previous.ElementAtOrDefault(3)?.Date,
                    PreviousResult4 = previous.ElementAtOrDefault(3)?.Result,
                };
            }).Where(r => r.PreviousCollectionDate1 != null).ToList();
        }

        public IList GetResultsByOrder(int orderId) => _results.Where(c => c.OrderId == orderId).ToList();

        public IList GetResults() => _results.ToList();
    }
}
