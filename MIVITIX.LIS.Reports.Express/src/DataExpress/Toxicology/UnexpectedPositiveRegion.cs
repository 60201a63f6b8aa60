/*
 * Collects toxicology medication results that count as unexpected positives and exposes them all
 * or per order. One constructor filters live order tests; the other keeps order tests that match
 * preview configurations. Both read "allowInconclusive", passing true as the default. When it is
 * false, rows whose ReportAs contains "inconclusive" in any letter case are dropped.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public class UnexpectedPositiveRegion : IToxicologyResult
    {
        private readonly IList<MedicationResultViewModel> _results;

        public UnexpectedPositiveRegion(IEnumerable<M2MOrderTest> items, ReportParams reportParams)
        {
            var allowInconclusive = ReportHelper.ParseBoolOrDefault(reportParams.GetValue("allowInconclusive"), true);
            // ValidRun is checked for null before its fields are read, so && short-circuiting
            // avoids dereferencing a missing run. Only released tests are kept.
            var res = items
                .Where(c => c.GetToxicologyVerification() == "Unexpected"
                            && c.ValidRun != null
                            && c.ValidRun.SpecialResult == "Positive"
                            && ( allowInconclusive || !c.ValidRun.ReportAs.ToLower().Contains("inconclusive") )
                            && c.Released)
                .Select(c => new MedicationResultViewModel(c))
                .ToList();

            _results = res;

        }

        public UnexpectedPositiveRegion(List<M2MOrderTest> items, IEnumerable<ToxicologyPreviewResultConfig> previewResults, ReportParams reportParams)
        {
            var allowInconclusive = ReportHelper.ParseBoolOrDefault(reportParams.GetValue("allowInconclusive"), true);
            // Unlike the live path, this also accepts "Not Specified" verification and does not
            // check Released. The join on OrderId and TestId keeps only tests with a matching
            // preview entry. A test matching two entries yields two view models.
            var res = items.Join(previewResults.Where(c => (c.ToxicologyVerificationValue == "Unexpected" || c.ToxicologyVerificationValue == "Not Specified")
                                                           && c.SpecialResult == "Positive"
                                                           && (allowInconclusive || !c.ReportAs.ToLower().Contains("inconclusive"))),
                    c => new { c.OrderId, c.TestId }, c => new { c.OrderId, c.TestId },
                    (c, t) => new { c, t })
                .Select(c => new MedicationResultViewModel(c.c))
                .ToList();

            _results = res;
        }

        /// <summary>
        /// Copies matching rows into a new non-generic IList, so callers cannot alter the stored
        /// results.
        /// </summary>
        public IList GetResultsByOrder(int orderId)
        {
            return _results.Where(c => c.OrderId == orderId).ToList();
        }

        public IList GetResults()
        {
            return _results.ToList();
        }
    }
}
