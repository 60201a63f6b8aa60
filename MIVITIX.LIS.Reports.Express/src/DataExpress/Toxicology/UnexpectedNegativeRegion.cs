/*
 * Builds the unexpected-negative toxicology section by picking order tests with verification value
 * 2656 or 90050 and special result UNENG, then making one view model for each of the test's
 * medications that the medications argument lists for that order. Both constructors share the
 * caller's excludeMedications list. When the ESP001Urine parameter is false, pairs already in the
 * list are dropped, and every kept (order, medication) pair is appended so that later sections can
 * skip it. The first constructor reads the matching values from preview configs; the second reads
 * them from each test's released valid run.
 */
using System;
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
    public class UnexpectedNegativeRegion : IToxicologyResult
    {
        public UnexpectedNegativeRegion(IEnumerable<M2MOrderTest> items, IEnumerable<ToxicologyPreviewResultConfig> previewResults, IEnumerable<Tuple<int, int[]>> medications, ref List<Tuple<int, int>> excludeMedications, ReportParams reportParams)
        {
            var showPreviewData = ReportHelper.ParseBoolOrDefault(reportParams.GetValue(ReportParams.ESP001Urine), true);
            // Joins tests to preview configs on OrderId and TestId, then keeps the test's
            // medications whose Id appears in any medications entry for that order. For example,
            // entries (5,[10,12]) with test medications 10 and 11 give one view model, for 10.
            var medicationResults = items.Join(previewResults.Where(c => (c.ToxicologyVerificationValue == "2656" || c.ToxicologyVerificationValue == "90050") && c.SpecialResult == "UNENG"),
                t => new { t.OrderId, t.TestId }, c => new { c.OrderId, c.TestId }, (t, c) => new { t, c })
                .ToList()
                .SelectMany(c => c.t.Test.Medications.Where(m => medications.Where(_ => _.Item1 == c.t.OrderId).SelectMany(_ => _.Item2).Contains(m.Id)),
                    (item, medicationItem) => new MedicationResultViewModel(item.t, medicationItem))
                .ToList();
            var exclusions = new List<Tuple<int, int>>();
            // This is a snapshot of the exclusions passed in. Results is filtered lazily and is
            // enumerated again after excludeMedications grows, so filtering against the live list
            // would drop this section's own items.
            exclusions.AddRange(excludeMedications);

            results = medicationResults.Where(c =>
            {
                // With preview data on, nothing is excluded. Otherwise a pair such as (5,10),
                // already excluded by an earlier section, removes medication 10 from order 5.
                if (!showPreviewData)
                {
                    var includeIds = exclusions.Where(_ => _.Item1 == c.OrderId).Select(_ => _.Item2);
                    return !includeIds.Contains(c.MedicationId);
                }

                return true;
            });

            //Get list of medications to exclude from following report sections
            var excludedItems = results
                .GroupBy(c => new { c.OrderId, c.MedicationId })
                .Select(c => new Tuple<int, int>(c.Key.OrderId, c.Key.MedicationId)).ToArray();

            // Pairs are distinct within this call but are appended even if the list already holds
            // them.
            excludeMedications.AddRange(excludedItems);
        }

        public UnexpectedNegativeRegion(IEnumerable<M2MOrderTest> items, IEnumerable<Tuple<int, int[]>> medications, ref List<Tuple<int, int>> excludeMedications, ReportParams reportParams)
        {
            var showPreviewData = ReportHelper.ParseBoolOrDefault(reportParams.GetValue(ReportParams.ESP001Urine), true);
            // Same selection as the first constructor, except that a test also needs a non-null
            // ValidRun and must be released.
            var medicationResults = items.Where(c => (c.GetToxicologyVerification() == "2656" || c.GetToxicologyVerification() == "90050") && c.ValidRun != null && c.ValidRun.SpecialResult == "UNENG" && c.Released)
                .ToList()
                .SelectMany(c => c.Test.Medications.Where(m => medications.Where(_ => _.Item1 == c.OrderId).SelectMany(_ => _.Item2).Contains(m.Id)),
                    (item, medicationItem) => new MedicationResultViewModel(item, medicationItem))
                .ToList();

            var exclusions = new List<Tuple<int, int>>();
            exclusions.AddRange(excludeMedications);

            results = medicationResults.Where(c =>
            {
                if (!showPreviewData)
                {
                    var includeIds = exclusions.Where(_ => _.Item1 == c.OrderId).Select(_ => _.Item2);
                    return !includeIds.Contains(c.MedicationId);
                }

                return true;
            });

            //Get list of medications to exclude from following report sections
            var excludedItems = results
                .GroupBy(c => new { c.OrderId, c.MedicationId })
                .Select(c => new Tuple<int, int>(c.Key.OrderId, c.Key.MedicationId)).ToArray();
            excludeMedications.AddRange(excludedItems);
        }
        
        /// <summary>
        /// Lazy query, re-run by each call below.
        /// </summary>
        private readonly IEnumerable<MedicationResultViewModel> results;

        public IList GetResultsByOrder(int orderId)
        {
            return results.Where(c => c.OrderId == orderId).ToList();
        }

        public IList GetResults()
        {
            return results.ToList();
        }
    }
}
