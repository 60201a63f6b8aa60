/*
 * Builds the flat list of report preview rows for a set of ordered tests. Each ordered test is
 * matched by Id against the toxicology results, by its PostToPACS value and by its comment fields.
 * These matches produce per-medication rows, per-test reflex rows and comment-driven normal rows.
 * Every branch is a deferred LINQ query that runs only when the final ToList concatenates them.
 */
namespace MIVITIX.LIS.Reports.Local.Data
{
    using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

    using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
    using MIVITIX.Core.BusinessLogic.Enums;
    using MIVITIX.Core.Domain.Data.Entities;
    using MIVITIX.LIS.Reports.Local.ViewModels;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static partial class LaboratoryReportHelpers
    {
        public static IList<LaboratoryResultViewModelPreview> GetViewModelsWithOrder(this IList<M2MOrderTest> n2MOrderTests, IList<ToxicologyByTestViewModel> ToxicologyResults)
        {            
            // Pairs each ordered test's OrderId with the Ids of its Test.Favorite entries; the
            // per-medication filters below pool all groups that share an OrderId.
            var MedicationIdGroups = (from o in n2MOrderTests
                                      select new
                                      {
                                          OrderID = o.OrderId,
                                          MedicationIds = o.Test.Favorite.Select(b => b.Id).ToArray()
                                      }).ToArray();

            int[] ConfirmTestIds = ToxicologyResults.Select(y => y.Id).Distinct().ToArray();

            int[] OrderIds = ToxicologyResults.Select(y => y.Id).Distinct().ToArray();

            int[] MedicationIds = new int[] { };
            // Tests with a null PostToPACS each become one reflex row with no medication.
            MedicationIds = (from o in n2MOrderTests
                                  where o.PostToPACS == null
                                  select o.Id).Distinct().ToArray();

            // Yields the CommunicationType of the first toxicology result whose Id equals the test
            // Id, or null when none matches.
            Func<int, string> ReportNameResolver = testId => ToxicologyResults.Where(c => c.Id == testId).Select(z => z.CommunicationType).FirstOrDefault();

            // Example: test Id 5 on order 10 has medications 1, 2 and 3, and the tests on order 10
            // favorite only medication 2; with a toxicology result of Id 5, this gives a single
            // row, for medication 2.
            var toxicologyTests = n2MOrderTests.Where(a => ConfirmTestIds.Contains(a.Id)).SelectMany(b =>
                b.Test.Medications.Where(n =>
                    MedicationIdGroups.Where(g => g.OrderID == b.OrderId).SelectMany(g => g.MedicationIds).Contains(n.Id)),
                (b, n) => new LaboratoryResultViewModelPreview(b, ReportToxicologyResultType.ForToxicology, testMedication: n)
                {
                    ReportAs = ReportNameResolver(b.Id)
                });

            var integratedTests = n2MOrderTests.Where(a => OrderIds.Contains(a.Id)).SelectMany(b =>
                b.Test.Medications.Where(n =>
                    MedicationIdGroups.Where(g => g.OrderID == b.OrderId).SelectMany(g => g.MedicationIds).Contains(n.Id)),
                (b, n) => new LaboratoryResultViewModelPreview(b, ReportToxicologyResultType.ForIntegrated, testMedication: n)
                {
                    ReportAs = ReportNameResolver(b.Id)
                });

            var collectionTests = n2MOrderTests.Where(a => MedicationIds.Contains(a.Id)).Select(b =>
                new LaboratoryResultViewModelPreview(b, ReportToxicologyResultType.ForReflex, testMedication: null)
                {
                    ReportAs = ReportNameResolver(b.Id)
                });

            // A test qualifies when any of its four comment sources is non-empty; ReportAs is
            // looked up inline the same way the resolver does it.
            var completeTest = n2MOrderTests.Where(a => !string.IsNullOrEmpty(ToxicologyResults.Where(c => c.Id == a.Id).Select(z => z.Comments).FirstOrDefault())
            || !string.IsNullOrEmpty(a.Test.ResultReportComments)
            || !string.IsNullOrEmpty(a.CanceledComments) || !string.IsNullOrEmpty(a.ClinicalRangeComment)).Select(b =>
                new LaboratoryResultViewModelPreview(b, ReportToxicologyResultType.ForNormal)
                {
                    ReportAs = ToxicologyResults.Where(c => c.Id == b.Id).Select(z => z.CommunicationType).FirstOrDefault()
                });

            // A test can appear in several groups; the output keeps the group order toxicology,
            // reflex, integrated, normal.
            return toxicologyTests.Concat(collectionTests).Concat(integratedTests).Concat(completeTest).ToList();
        }
    }
}
