/*
 * Collects medication results for toxicology tests whose special result is "POSREG" and pairs each
 * test with the medications listed for its order. Each pair is wrapped in a
 * MedicationResultViewModel. The distinct (order, medication) pairs are handed back through the
 * ref list so the caller can exclude them. One constructor reads released run data; the other
 * reads preview configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    public class ExpectedPositiveRegion : IToxicologyResult
    {
        private readonly IList<MedicationResultViewModel> _medicationresultList;
        public ExpectedPositiveRegion(IEnumerable<M2MOrderTest> items, IList<Tuple<int, int[]>> medications, ref List<Tuple<int, int>> excludeMedications)
        {
            // Verification "CN" and "CI" both need a non-null ValidRun with "POSREG" and a
            // released test. A medication matches when its Id is in any tuple whose Item1 is the
            // test's OrderId.
            _medicationresultList = items.Where(c => (c.GetToxicologyVerification() == "CN" || c.GetToxicologyVerification() == "CI") && c.ValidRun != null && c.ValidRun.SpecialResult == "POSREG" && c.Released).SelectMany(s => s.Test.Medications.Where(c => medications.Where(c1 => c1.Item1 == s.OrderId).SelectMany(r => r.Item2).Contains(c.Id)), (c, m) => new MedicationResultViewModel(c, m)).ToList();

            // Replaces the caller's list. Grouping drops repeats: two tests of order 5 both
            // yielding medication 9 give one (5, 9).
            excludeMedications = _medicationresultList.GroupBy(c => new { c.OrderId, c.MedicationId }).Select(x => new Tuple<int, int>(x.Key.OrderId, x.Key.MedicationId)).ToList();
        }

        public ExpectedPositiveRegion(IEnumerable<M2MOrderTest> items, IEnumerable<ToxicologyPreviewResultConfig> previewResults, IList<Tuple<int, int[]>> medications, ref List<Tuple<int, int>> excludeMedications)
        {
            // "CN" passes regardless of SpecialResult, while "CI" needs "POSREG".
            var _previewResults = previewResults.Where(c => c.ToxicologyVerificationValue == "CN" || (c.ToxicologyVerificationValue == "CI" && c.SpecialResult == "POSREG"));

            // Joined on OrderId and TestId, so a test matching two preview rows yields its
            // medications twice.
            _medicationresultList =  items.Join(_previewResults, m2m => new { m2m.OrderId, m2m.TestId }, t => new { t.OrderId, t.TestId }, (m2m, t) => new { m2m, t }).SelectMany(s => s.m2m.Test.Medications.Where(c => medications.Where(c1 => c1.Item1 == s.m2m.OrderId).SelectMany(r => r.Item2).Contains(c.Id)), (c, m) => new MedicationResultViewModel(c.m2m, m)).ToList();

            // Appends instead of replacing, so the caller's list must be non-null, and pairs
            // already in it are not de-duplicated.
            excludeMedications.AddRange(_medicationresultList.GroupBy(c => new { c.OrderId, c.MedicationId }).Select(x => new Tuple<int, int>(x.Key.OrderId, x.Key.MedicationId)).ToList());
        }

        public IList GetResultsByOrder(int orderId)
        {
            // Returns a new list, which is empty when the order has no results.
            return _medicationresultList.Where(c => c.OrderId == orderId).ToList();
        }

        public IList GetResults()
        {
            return _medicationresultList.ToList();

        }
    }
}
