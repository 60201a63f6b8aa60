/*
 * Turns an Order's test links (M2MOrderTest), microbiology results and medication orders into flat
 * lists of LaboratoryResultViewModel entries for laboratory reports, and most builders have a
 * Preview twin that yields LaboratoryResultViewModelPreview instead. Small selectors filter the
 * order's tests by test type, result type, status and toxicology type. FillOrder, FillOrderTest
 * and FillOrderPreview then compose those selectors according to the order's IncludeGram,
 * AbnormalGroup, IncludeTherapeuticByTest and IncludeHistory flags, and drop every entry whose
 * Units is "Suspendido". Medication rows and component order types are looked up with Single in
 * newly created LISEntities and ComponentEntities contexts, so each referenced id must match
 * exactly one row or the call throws. GetAllToxicologyLevelByTest combines toxicology-by-test
 * readings with the order's tests and puts a computed dose message ahead of each group of results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Billing;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Local.ViewModels;

namespace MIVITIX.LIS.Reports.Local.Data
{
public static partial class LaboratoryReportHelpers
{
/// <summary>
/// Collects toxicology-related entries from the order's tests in up to three groups, appended in
/// this order: commented toxicology tests, then an AbnormalGroup set, then a KetonesGroup set. A
/// test can land in more than one group. For example, a Triage test whose Test.ResultType is not
/// 128 and whose ToxicologyType is outside ToxicologyTypes is added once flagged AbnormalGroup and
/// again flagged KetonesGroup.
/// </summary>
public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllToxicologyOnTests(
Order order, bool onlyToxicologyByTest=false)
{
// ReSharper disable once InconsistentNaming
var toxicologyOnTests = new List<LaboratoryResultViewModel>();

            // Toxicology and ToxicologyOnBatch tests count only when their test definition has
            // non-empty ResultReportComments and their ToxicologyType is not in the
            // ToxicologyTypes set.
            var toxicologyTests = order.M2MOrderTests.Where(p => p.Test.Type == TestType.Toxicology
                                                                   || p.Test.Type == TestType.ToxicologyOnBatch)
                                       .Where(p =>
                                                  !string.IsNullOrEmpty(p.Test.ResultReportComments) &&
                                                  !ToxicologyTypes.Contains(p.Test.ToxicologyType));

            
            toxicologyOnTests.AddRange(toxicologyTests.Select(p => new LaboratoryResultViewModel(p)));

            // With onlyToxicologyByTest set, as FillOrderTest passes it, the caller gets only the
            // first group and none of the triage-based entries.
            if (onlyToxicologyByTest) return toxicologyOnTests;

            // Triage and Biochemistry tests, plus any test whose Test.ResultType has integer value
            // 128, form the abnormal group, again leaving out the ToxicologyTypes members.
            var triageToxicologyTests = order.M2MOrderTests.Where(p => p.Test.Type == TestType.Triage ||
                                                                       p.Test.Type == TestType.Biochemistry ||
                                                                       (int)p.Test.ResultType == 128)
                                          .Where(p => !ToxicologyTypes.Contains(p.Test.ToxicologyType));

            toxicologyOnTests.AddRange(triageToxicologyTests.Select(p => new LaboratoryResultViewModel(p) { AbnormalGroup = true}));

            // Unlike the two groups above, this one applies no ToxicologyTypes check, so every
            // Triage test whose Test.ResultType is not 128 is added.
            var ketonesOnTriageTest =order.M2MOrderTests.Where(p =>p.Test.Type == TestType.Triage &&
                                                                           (int)p.Test.ResultType != 128);

            toxicologyOnTests.AddRange(ketonesOnTriageTest.Select(p => new LaboratoryResultViewModel(p) { KetonesGroup = true }));

            return toxicologyOnTests;
        }

        /// <summary>
        /// Builds entries from the organism–antibiotic rows of the test's final microbiology result
        /// and skips rows interpreted as ThereIsNotResistance. First every kept row gives one
        /// entry; then each of its result interpretations gives another. An antibiotic row with two
        /// interpretations therefore yields three entries, and the interpretation entries all come
        /// after the row entries.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllAntibioticOnOrganism(M2MOrderTest test)
        {
            var antibioticOnTests = new List<LaboratoryResultViewModel>();

            var antibioticTests = test.MicrobiologyFinalResult?.M2MAntibioticM2MOrganismMicrobiologyFinalResults;
            // A missing final result or an empty row set returns an empty list, never null.
            if (antibioticTests == null || !antibioticTests.Any()) return new List<LaboratoryResultViewModel>(antibioticOnTests);
            var triageToxicologyTests = antibioticTests.Where(p => p.InterpretationType != MicrobiologyInterpretationTypeEnum.ThereIsNotResistance)
                                                       .Select(p => new LaboratoryResultViewModel(p));
            antibioticOnTests.AddRange(triageToxicologyTests);

            // Same filter as above, so the interpretation pass visits exactly the rows that were
            // already added.
            var antibioticTests2 = antibioticTests.Where(p => p.InterpretationType != MicrobiologyInterpretationTypeEnum.ThereIsNotResistance);
            foreach (var antibioticResult in antibioticTests2)
            {
                var resultInterpretations = antibioticResult?.M2MAntibioticMicrobiologyResultInterpretations;

                // A row with a null or empty interpretation collection keeps only its own entry
                // from the first pass.
                if (resultInterpretations == null || resultInterpretations.Count <= 0)
                    continue;

                antibioticOnTests.AddRange(
resultInterpretations?.Select(
i => new LaboratoryResultViewModel(antibioticResult, null, false, false, i)) ??
new List<LaboratoryResultViewModel>());
            }
            return antibioticOnTests;
        }

        /// <summary>
        /// Preview counterpart that adds only the per-row entries and no per-interpretation
        /// entries. The preview objects are stored in a list of the base view model type.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllAntibioticOnOrganismPreview(M2MOrderTest test)
        {
var antibioticOnTests =
new List<LaboratoryResultViewModel>();

            var antibioticTests = test.MicrobiologyFinalResult?.M2MAntibioticM2MOrganismMicrobiologyFinalResults;
            if (antibioticTests == null || !antibioticTests.Any()) return new List<LaboratoryResultViewModel>(antibioticOnTests);
            var triageToxicologyTests = antibioticTests.Where(p => p.InterpretationType != MicrobiologyInterpretationTypeEnum.ThereIsNotResistance)
                                                       .Select(p => new LaboratoryResultViewModelPreview(p));
            antibioticOnTests.AddRange(triageToxicologyTests);

            return antibioticOnTests;
        }

        /// <summary>
        /// A null M2MOrderTests collection yields an empty list. Direct-result and on-batch
        /// direct-result tests are returned oldest first by ResultTime.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllOnDirectOnBatchTests(Order order)
        {
var directTest = order.M2MOrderTests?.Where(
p => p.Test.Type == TestType.DirectResult || p.Test.Type == TestType.DirectResultOnBatch) ??
new List<M2MOrderTest>();

            return directTest.Select(p => new LaboratoryResultViewModel(p)).OrderBy(p => p.ResultTime).ToList();
        }

        /// <summary>
        /// Preview twin with the same filter and ascending ResultTime order.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllOnDirectOnBatchTestsPreview(Order order)
        {
var directTest = order.M2MOrderTests?.Where(
p => p.Test.Type == TestType.DirectResult || p.Test.Type == TestType.DirectResultOnBatch) ??
new List<M2MOrderTest>();

            return directTest.Select(p => new LaboratoryResultViewModelPreview(p)).OrderBy(p => p.ResultTime).ToList();
        }

        /// <summary>
        /// Flattens preliminary microbiology findings into one entry per (test, finding) pair.
        /// Tests with no preliminary result, or with one that has no findings, contribute nothing.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetMicrobiologyPreliminaryResultsOnOrder(
Order order)
{
return order.M2MOrderTests
                     .Where(p => p.MicrobiologyPreliminaryResult != null &&
                                 p.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Any())
                     .SelectMany(p => p.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults,
                                 (p, finding) => new LaboratoryResultViewModel(p, finding))
                     .ToList();
        }

        /// <summary>
        /// Preview twin with the same pairing of tests and findings.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModelPreview>
GetMicrobiologyPreliminaryResultsOnOrderPreview(
Order order)
{
return order.M2MOrderTests
                     .Where(p => p.MicrobiologyPreliminaryResult != null &&
                                 p.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Any())
                     .SelectMany(p => p.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults,
                                 (p, finding) => new LaboratoryResultViewModelPreview(p, finding))
                     .ToList();
        }

        /// <summary>
        /// Returns every test of the order except Score and PanicReflex tests and those whose
        /// ToxicologyType equals msrType, in the order's own sequence.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllHistoyTestToShow(Order order,
ToxicologyType msrType)
{
return order.M2MOrderTests
.Where(
p =>
p.Test.Type != TestType.Score &&
p.Test.Type != TestType.PanicReflex &&
p.Test.ToxicologyType != msrType)
.Select(p => new LaboratoryResultViewModel(p))
.ToList();
        }

        /// <summary>
        /// Preview twin with identical exclusions.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModelPreview> GetAllHistoyTestToShowPreview(Order order,
ToxicologyType msrType)
{
return order.M2MOrderTests
.Where(
p =>
p.Test.Type != TestType.Score &&
p.Test.Type != TestType.PanicReflex &&
p.Test.ToxicologyType != msrType)
.Select(p => new LaboratoryResultViewModelPreview(p))
.ToList();
        }

        /// <summary>
        /// Picks the order's tests whose Test.Id appears as the MedicationId of a medication order
        /// whose component has the same ServiceId as the order. The medications query is deferred,
        /// so it runs again for each test checked. Each match is paired with its medication row
        /// through Single, which throws when that id has no row or has several.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllHistoyTestFromOtherSamples(Order order)
        {
List<LaboratoryResultViewModel> viewModels = new List<LaboratoryResultViewModel>();

            // With no medication orders the method returns an empty list.
            if (order.MedicationOrders.Any())
            {            
var medications = order.MedicationOrders.Where(p => p.Component.ServiceId == order.ServiceId)
.Select(p => p.MedicationId);

                viewModels.AddRange(
order.M2MOrderTests.Where(p => medications.Contains(p.Test.Id)).Select(p => new LaboratoryResultViewModel(p, new LISEntities().Medications.Single(m=>m.Id == p.Test.Id))));
            }

            return viewModels;
        }

        /// <summary>
        /// Preview twin of GetAllHistoyTestFromOtherSamples with identical filtering and lookups.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllHistoyTestFromOtherSamplesPreview(Order order)
        {
var viewModels = new List<LaboratoryResultViewModel>();

            if (order.MedicationOrders.Any())
            {
var medications = order.MedicationOrders.Where(p => p.Component.ServiceId == order.ServiceId)
.Select(p => p.MedicationId);

                viewModels.AddRange(
order.M2MOrderTests
.Where(p => medications.Contains(p.Test.Id))
.Select(p => new LaboratoryResultViewModelPreview(p, new LISEntities().Medications.Single(m=>m.Id == p.Test.Id))));
            }

            return viewModels;
        }

        /// <summary>
        /// Takes qualitative results of tests in SendToLis status, excluding Triage and
        /// Biochemistry tests, pairs each with its medication row and lists them newest first by
        /// ResultDateTime.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllQualitativeTestOnOrder(Order order)
        {
            var qualitativeTestOnOrder =
                order.M2MOrderTests.Where(
                    p =>
p.ResultType == ResultType.Qualitative 
&& p.Test.Type != TestType.Triage 
&& p.Test.Type != TestType.Biochemistry
&& p.Status == TestStatus.SendToLis);
            // Distinct compares M2MOrderTest objects by that type's equality, so a link that
            // appears twice collapses to one entry before the medication lookup runs.
            var qualitativeResult =
                qualitativeTestOnOrder.Distinct()
                                      .Select(
                                          p =>
new LaboratoryResultViewModel(p,
new LISEntities().Medications.Single(m => m.Id == p.Test.Id)));

            return qualitativeResult.OrderByDescending(m => m.ResultDateTime).ToList();
        }

        /// <summary>
        /// Preview twin with the same filter, lookup and newest-first ordering.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModelPreview> GetAllQualitativeTestOnOrderPreview(Order order)
        {
            var qualitativeTestOnOrder =
                order.M2MOrderTests.Where(
                    p =>
p.ResultType == ResultType.Qualitative
&& p.Test.Type != TestType.Triage
&& p.Test.Type != TestType.Biochemistry
&& p.Status == TestStatus.SendToLis);
            var qualitativeResult =
                qualitativeTestOnOrder.Distinct()
                                      .Select(
                                          p =>
new LaboratoryResultViewModelPreview(p,
new LISEntities().Medications.Single(m => m.Id == p.Test.Id)));

            return qualitativeResult.OrderByDescending(m => m.ResultDateTime).ToList();
        }

        /// <summary>
        /// Builds history from the orders referenced by this order's medication orders, not from
        /// this order's own tests. It keeps linked tests that pass ValidateTestTypeForHistory and
        /// are in SendToLis status, and it compares the view models with Distinct after they are
        /// built.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllHistoyTestFromOtherSamples2(Order order)
        {
            // ReSharper disable once MergeConditionalExpression
            var medications = order.MedicationOrders as IEnumerable<M2MMedicationOrder> ??
new List<M2MMedicationOrder>();
            var qualitativeTestOnOrder = medications.Select(m => m.Order)
                                                    .SelectMany(m => m.M2MOrderTests)
.Where(p => ValidateTestTypeForHistory(p) && p.Status == TestStatus.SendToLis)
.Select(
p => new LaboratoryResultViewModel(
p,
new LISEntities().Medications.Single(m => m.Id == p.Test.Id))).Distinct().ToList();

            // Groups medication orders by their order's OrderMedicationId and ServiceId. Every
            // medication order lands in some group, so the Any check below keeps an entry exactly
            // when its TestId equals the MedicationId of any medication order. Example:
            // MedicationIds 5 and 7 spread over two groups keep entries with TestId 5 or 7 and
            // drop one with TestId 9.
            var grouping = from m in medications
                           group m by new { order = m.Order.OrderMedicationId, service = m.Order.ServiceId }
                           into m
                           select new
                           {
                               order = m.Key.order,
                               service = m.Key.service,
                               tests = m.Select(p => p.MedicationId)
                           };
// The surviving entries are returned newest first by ResultDateTime.
return qualitativeTestOnOrder.Where(p => grouping.Any(g => g.tests.Contains(p.TestId)))
.OrderByDescending(m => m.ResultDateTime)
.ToList();
        }

        /// <summary>
        /// Preview twin that follows the same steps: it gathers tests from the linked orders,
        /// builds preview entries, applies Distinct, filters by MedicationId and sorts newest
        /// first.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModelPreview> GetAllHistoyTestFromOtherSamples2Preview(
Order order)
        {
// ReSharper disable once MergeConditionalExpression
var medications = order.MedicationOrders as IEnumerable<M2MMedicationOrder> ??
new List<M2MMedicationOrder>();
var qualitativeTestOnOrder = medications.Select(m => m.Order)
.SelectMany(m => m.M2MOrderTests)
.Where(p => ValidateTestTypeForHistory(p) && p.Status ==
TestStatus.SendToLis)
.Select(
p => new LaboratoryResultViewModelPreview(
p,
new LISEntities().Medications.Single(m => m.Id == p.Test.Id))).Distinct()
.ToList();

            var grouping = from m in medications
                           group m by new { order = m.Order.OrderMedicationId, service = m.Order.ServiceId }
                           into m
                           select new
                           {
                               order = m.Key.order,
                               service = m.Key.service,
                               tests = m.Select(p => p.MedicationId)
                           };
return qualitativeTestOnOrder.Where(p => grouping.Any(g => g.tests.Contains(p.TestId)))
.OrderByDescending(m => m.ResultDateTime)
.ToList();
        }

        /// <summary>
        /// Assembles the full report list for reportdata.Order in a fixed order. First come entries
        /// grouped by result type, then qualitative entries, then optional toxicology entries, then
        /// optional history entries. Last, every entry whose Units is "Suspendido" is dropped.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> FillOrder(LaboratoryReportData reportdata)
        {
var viewModels = new List<LaboratoryResultViewModel>();

            // Each OtherMedicationViewModel item gives an entry built on the same
            // reportdata.M2MOrderTest, with that item's medication row and the component's
            // OrderType. Both lookups use Single. The query is deferred, so every later
            // enumeration rebuilds these objects and creates new contexts.
            var testOnOrder = reportdata.Order.OtherMedicationViewModel.Select(
                p =>
new LaboratoryResultViewModel(
reportdata.M2MOrderTest,
new LISEntities().Medications.Single(m => m.Id == p.TestId),
new ComponentEntities().OrdersComponents.Single(
m => m.Id == reportdata.Order.ComponentId).OrderType));

            // Lists the distinct result types present, in first-seen order; each one drives one
            // pass through the switch below.
            var resultTestOnOrder = testOnOrder.GroupBy(p => p.ResultType)
                                               .Select(p => p.Key);

foreach (var resultType in resultTestOnOrder)
{
var test = testOnOrder.Where(p => p.ResultType == resultType);

                // Numeric, date and time result types add their entries newest first. Result types
                // without a case add nothing in this loop.
                switch (resultType)
                {
// ReSharper disable once RedundantCaseLabel
                    case ResultType.LongNumber:
                    case ResultType.Date:
                    case ResultType.Time:
                    case ResultType.ShortNumber:
                    case ResultType.Number:
viewModels.AddRange(test.Distinct().OrderByDescending(p => p.ResultDateTime));
break;
// Qualitative adds the order's preliminary microbiology findings only when IncludeGram is set and
// some entry's Type is Microbiology.
case ResultType.Qualitative:
if (
reportdata.Order.IncludeGram &&
test.Any(p => p.Type == TestType.Microbiology))
viewModels.AddRange(
LaboratoryReportHelpers.GetMicrobiologyPreliminaryResultsOnOrder(
reportdata.Order));
break;
}
}

// AbnormalGroup switches from the order-wide qualitative list to GetAllQualitativeTestOnOrder2,
// which looks only at reportdata.M2MOrderTest.
viewModels.AddRange(reportdata.Order.AbnormalGroup ? GetAllQualitativeTestOnOrder2(reportdata.M2MOrderTest) : GetAllQualitativeTestOnOrder(reportdata.Order));
// Toxicology entries from all three groups are added only when IncludeTherapeuticByTest is set,
// the order type is Laboratory and there is no Component.
if (reportdata.Order.IncludeTherapeuticByTest && reportdata.OrderType == OrderType.Laboratory &&
reportdata.Component == null)
{
viewModels.AddRange(LaboratoryReportHelpers.GetAllToxicologyOnTests(reportdata.Order));
}
// History entries leave out Score and PanicReflex tests and tests whose ToxicologyType matches the
// TubeTypeId of ServiceTubeToxicology. When ServiceTubeToxicology is null, the value 0 is cast to
// the nullable enum, so entries whose ToxicologyType has value 0 are dropped instead.
viewModels.AddRange(reportdata.Order.IncludeHistory
? LaboratoryReportHelpers.GetAllHistoyTestFromOtherSamples2(reportdata.Order)
.Where(
p =>
p.Test.Type != TestType.Score && p.Test.Type != TestType.PanicReflex &&
p.Test.ToxicologyType !=
(ToxicologyType?)
(reportdata.Order.ServiceTubeToxicology == null
? 0
: reportdata.Order.ServiceTubeToxicology.TubeTypeId)).Distinct().OrderByDescending(
p => p.ResultDateTime)
: Enumerable.Empty<LaboratoryResultViewModel>());


// This filter runs after all sources have been merged, so it applies to microbiology, toxicology
// and history entries alike.
return viewModels.Where(p => p.Units != "Suspendido").ToList();
        }

        /// <summary>
        /// Per-test variant of FillOrder. The other-medication list comes from the database instead
        /// of the order's view models, a numeric test with several results is added up front, and
        /// toxicology is limited to commented toxicology tests.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> FillOrderTest(
LaboratoryReportData reportdata,
M2MOrderTest test)
        {
// ReSharper disable once NotAccessedVariable
var resultType = ResultType.Number;

var viewModels = new List<LaboratoryResultViewModel>();

            // otherMedication is a query against this context that has not run yet, so the ToList
            // and the foreach below must run before the context is disposed. The query keeps rows
            // whose OrderId equals OrderMedicationId and reduces them to the first row per TestId,
            // one row per test.
            using (var medicationOrderEntites = new MedicationsOrdersEntities())
            {
                // ReSharper disable once QualifierOnTypeofIsRedundant
                var otherMedication =
                    medicationOrderEntites.OtherMedicationOrders.OfType<OtherMedicationOrder>()
                                          .Where(p => p.OrderId == reportdata.Order.OrderMedicationId)
                                          .GroupBy(p => p.TestId)
                                          .Select(p => p.FirstOrDefault());

                // ToList fixes the entries once, so the Find and the result-type pass below reuse
                // the same objects, unlike the deferred query in FillOrder.
                var testOnOrder = otherMedication
                                  .Select(
                                      p =>
                                          new LaboratoryResultViewModel(
                                              test,
                                              new LISEntities().Medications.Single(m => m.Id == p.TestId),
                                              new ComponentEntities().OrdersComponents.Single(
                                                                          m => m.Id == reportdata.Order.ComponentId)
                                                                     .OrderType)).ToList();

                // When the given test is Numeric, matches an other-medication row, and has more
                // than one numeric result linked by OrderTestId, its entry is added first. With
                // zero or one such result nothing is added here. The Number case below can add the
                // same entry again, because its Distinct sees only test1.
                foreach (
var oo in 
from oo in otherMedication
where 
test.Test.Type == TestType.Numeric && oo.TestId == test.Test.Id 
let results = 
test.M2MOrderTestResultNumerics.Where(p => p.OrderTestId == test.Id)
where results.Count() > 1 
select oo) viewModels.Add(testOnOrder.Find(p => p.TestId == oo.TestId));

                var resultTestOnOrder = testOnOrder.GroupBy(p => p.ResultType)
                                                   .Select(p => p.Key);

                foreach (var result in resultTestOnOrder)
                {
                    // test1 captures this variable, so it must be enumerated within the same
                    // iteration, as the switch does, before the next value is assigned.
                    resultType = result;
var test1 = testOnOrder.Where(p => p.ResultType == resultType);

                    // The cases match FillOrder: numeric, date and time types are added newest
                    // first, and qualitative types bring in preliminary microbiology findings
                    // under IncludeGram.
                    switch (resultType)
                    {
                        case ResultType.LongNumber:
                        case ResultType.Date:
                        case ResultType.Time:
                        case ResultType.ShortNumber:
                        case ResultType.Number:
                            viewModels.AddRange(
test1.Distinct().OrderByDescending(p => p.ResultDateTime));
                            break;
                        case ResultType.Qualitative:
if (
reportdata.Order.IncludeGram &&
test1.Any(p => p.Type == TestType.Microbiology))
viewModels.AddRange(
LaboratoryReportHelpers.GetMicrobiologyPreliminaryResultsOnOrder(
reportdata.Order));
break;
}
}

// Same AbnormalGroup choice as in FillOrder, made for reportdata.M2MOrderTest rather than for the
// test parameter.
viewModels.AddRange(reportdata.Order.AbnormalGroup ? GetAllQualitativeTestOnOrder2(reportdata.M2MOrderTest) : GetAllQualitativeTestOnOrder(reportdata.Order));

                // Passing true keeps only the commented Toxicology and ToxicologyOnBatch tests,
                // without the abnormal and ketones groups.
                if (reportdata.Order.IncludeTherapeuticByTest && reportdata.OrderType == OrderType.Laboratory &&
                    reportdata.Component == null)
                {
viewModels.AddRange(
LaboratoryReportHelpers.GetAllToxicologyOnTests(reportdata.Order, true));
}

                // Same history filter as FillOrder, including the value 0 used when
                // ServiceTubeToxicology is null.
                viewModels.AddRange(reportdata.Order.IncludeHistory
                                        ? LaboratoryReportHelpers.GetAllHistoyTestFromOtherSamples2(
                                                                     reportdata.Order)
                                                                 .Where(
                                                                     p =>
                                                                         p.Test.Type != TestType.Score &&
                                                                         p.Test.Type != TestType.PanicReflex &&
                                                                         p.Test.ToxicologyType !=
                                                                         (ToxicologyType?)
                                                                         (reportdata.Order.ServiceTubeToxicology ==
                                                                          null
                                                                              ? 0
                                                                              : reportdata.Order.ServiceTubeToxicology
                                                                                          .TubeTypeId)).Distinct().OrderByDescending(
                                                                     p => p.ResultDateTime)
                                        : Enumerable.Empty<LaboratoryResultViewModel>());
            }

// Entries whose Units is "Suspendido" are removed from everything gathered above, including the
// entry added by the numeric pre-check.
return viewModels.Where(p => p.Units != "Suspendido").ToList();
        }

        /// <summary>
        /// Preview twin of FillOrder. Its entries carry no component order type, and its toxicology
        /// step calls GetAllToxicologyOnTestsPreview with all three groups.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModelPreview> FillOrderPreview(
LaboratoryReportData reportdata)
        {
var viewModels = new List<LaboratoryResultViewModelPreview>();

            // Only the medication lookup happens here. Because the query is deferred, that lookup
            // runs again on each enumeration of testOnOrder.
            var testOnOrder = reportdata.Order.OtherMedicationViewModel.Select(
                p =>
new LaboratoryResultViewModelPreview(
reportdata.M2MOrderTest,
new LISEntities().Medications.Single(m => m.Id == p.TestId)));

            var resultTestOnOrder = testOnOrder.GroupBy(p => p.ResultType)
                                               .Select(p => p.Key);

foreach (var resultType in resultTestOnOrder)
{
var test = testOnOrder.Where(p => p.ResultType == resultType);

                switch (resultType)
                {
                    case ResultType.LongNumber:
                    case ResultType.Date:
                    case ResultType.Time:
                    case ResultType.ShortNumber:
                    case ResultType.Number:
viewModels.AddRange(test.Distinct().OrderByDescending(p => p.ResultDateTime));
break;
case ResultType.Qualitative:
if (
reportdata.Order.IncludeGram &&
test.Any(p => p.Type == TestType.Microbiology))
viewModels.AddRange(
LaboratoryReportHelpers.GetMicrobiologyPreliminaryResultsOnOrderPreview(
reportdata.Order));
break;
}
}

// AbnormalGroup selects the single-test preview list; otherwise the order-wide preview list is
// used.
viewModels.AddRange(reportdata.Order.AbnormalGroup
? GetAllQualitativeTestOnOrder2Preview(reportdata.M2MOrderTest)
: GetAllQualitativeTestOnOrderPreview(reportdata.Order));

            if (reportdata.Order.IncludeTherapeuticByTest && reportdata.OrderType == OrderType.Laboratory &&
                reportdata.Component == null)
            {
// Uses the preview toxicology selector, whose abnormal and ketones filters differ from those in
// the non-preview version.
viewModels.AddRange(
LaboratoryReportHelpers.GetAllToxicologyOnTestsPreview(reportdata.Order));
}

            // Same exclusions as the FillOrder history step, applied to the preview history list.
            viewModels.AddRange(reportdata.Order.IncludeHistory
                                    ? LaboratoryReportHelpers
                                       .GetAllHistoyTestFromOtherSamples2Preview(reportdata.Order)
                                       .Where(
                                           p =>
                                               p.Test.Type != TestType.Score && p.Test.Type != TestType.PanicReflex &&
                                               p.Test.ToxicologyType !=
                                               (ToxicologyType?)
                                               (reportdata.Order.ServiceTubeToxicology == null
                                                    ? 0
                                                    : reportdata.Order.ServiceTubeToxicology.TubeTypeId)).Distinct()
                                       .OrderByDescending(p => p.ResultDateTime)
                                    : Enumerable.Empty<LaboratoryResultViewModelPreview>());

return viewModels.Where(p => p.Units != "Suspendido").ToList();
        }

        /// <summary>
        /// Preview twin of GetAllToxicologyOnTests whose later groups differ. The abnormal group
        /// compares the link's ResultType with Qualitative instead of comparing Test.ResultType
        /// with 128. The ketones group takes Triage tests whose link ResultType is not Qualitative
        /// and also excludes ToxicologyTypes.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModelPreview>
GetAllToxicologyOnTestsPreview(Order order, bool onlyToxicologyByTest = false)
{
// ReSharper disable once InconsistentNaming
var toxicologyOnTests = new List<LaboratoryResultViewModelPreview>();

            var toxicologyTests = order.M2MOrderTests.Where(p => p.Test.Type == TestType.Toxicology ||
                                                                 p.Test.Type == TestType.ToxicologyOnBatch)
                                       .Where(p =>
                                                  !string.IsNullOrEmpty(p.Test.ResultReportComments) 
                                  && !ToxicologyTypes.Contains(p.Test.ToxicologyType));
            toxicologyOnTests.AddRange(toxicologyTests.Select(p => new LaboratoryResultViewModelPreview(p)));

            // As in the non-preview version, only the commented toxicology group is returned when
            // the flag is set.
            if (onlyToxicologyByTest) return toxicologyOnTests;

            var triageToxicologyTests = order.M2MOrderTests.Where(p => p.Test.Type == TestType.Triage ||
                                                                       p.Test.Type == TestType.Biochemistry ||
                                                                       p.ResultType == ResultType.Qualitative)
                                          .Where(p => !ToxicologyTypes.Contains(p.Test.ToxicologyType));

            toxicologyOnTests.AddRange(triageToxicologyTests.Select(p => new LaboratoryResultViewModelPreview(p)
            {                
                AbnormalGroup = true
            }));

            var ketonesOnTriageTest =
                order.M2MOrderTests.Where(p => 
                                              p.Test.Type == TestType.Triage &&
                                              p.ResultType != ResultType.Qualitative)
                     .Where(p => !ToxicologyTypes.Contains(p.Test.ToxicologyType));

            toxicologyOnTests.AddRange(ketonesOnTriageTest.Select(p => new LaboratoryResultViewModelPreview(p)
            {                
                KetonesGroup = true
            }));

            return toxicologyOnTests;
        }

        /// <summary>
        /// Builds entries for one test in SendToLis status. Its three conditions are mutually
        /// exclusive: the first needs a non-Triage, non-Biochemistry type with result type other
        /// than 128; the second needs Biochemistry or 128; the third needs Triage without 128. The
        /// result therefore holds zero, one or two entries.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel>
GetAllQualitativeTestOnOrder2(M2MOrderTest test)
{
var viewModels = new List<LaboratoryResultViewModel>();

            // A qualitative result outside Triage and Biochemistry gives a single Abnormal-type
            // entry.
            if (test.Status == TestStatus.SendToLis &&
                test.ResultType == ResultType.Qualitative &&
                (test.Test.Type != TestType.Triage &&
                 test.Test.Type != TestType.Biochemistry &&
                 (int) test.ResultType != 128))
                viewModels.Add(new LaboratoryResultViewModel(test, ReportToxicologyResultType.Abnormal));

            // For Biochemistry or result type 128, Take(1) keeps only the latest numeric result,
            // and the entry is built from the test itself. So exactly one entry is added when any
            // numeric result exists, and none when there are none.
            if (test.Status == TestStatus.SendToLis &&
(test.Test.Type == TestType.Biochemistry ||
 (int)test.ResultType == 128))
{
var results = test.M2MOrderTestResultNumerics
.OrderByDescending(p => p.ResultTime)
.Take(1);
viewModels.AddRange(results.Select(t =>
new LaboratoryResultViewModel(test)));
}

            // A Triage test with result type other than 128 gives a plain entry followed by an
            // Abnormal-type entry.
            if (test.Status == TestStatus.SendToLis &&
(test.Test.Type == TestType.Triage &&
 (int)test.ResultType != 128))
            {
                viewModels.Add(new LaboratoryResultViewModel(test));

                // ReSharper disable once RedundantArgumentDefaultValue
                viewModels.Add(new LaboratoryResultViewModel(test, ReportToxicologyResultType.Abnormal));
            }

            return viewModels;
        }

        /// <summary>
        /// Preview twin with the same three mutually exclusive branches.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModelPreview>
GetAllQualitativeTestOnOrder2Preview(M2MOrderTest test)
{
var viewModels = new List<LaboratoryResultViewModelPreview>();

            if (test.Status == TestStatus.SendToLis &&
                test.ResultType == ResultType.Qualitative &&
                (test.Test.Type != TestType.Triage &&
                 test.Test.Type != TestType.Biochemistry &&
                 (int) test.ResultType != 128))
                viewModels.Add(new LaboratoryResultViewModelPreview(test, ReportToxicologyResultType.Abnormal));

            if (test.Status == TestStatus.SendToLis &&
(test.Test.Type == TestType.Biochemistry ||
 (int)test.ResultType == 128))
{
var results = test.M2MOrderTestResultNumerics
.OrderByDescending(p => p.ResultTime)
.Take(1);
viewModels.AddRange(results.Select(t =>
new LaboratoryResultViewModelPreview(test)));
}

            if (test.Status == TestStatus.SendToLis &&
(test.Test.Type == TestType.Triage &&
 (int)test.ResultType != 128))
            {
                viewModels.Add(new LaboratoryResultViewModelPreview(test));

                // ReSharper disable once RedundantArgumentDefaultValue
                viewModels.Add(new LaboratoryResultViewModelPreview(test,
                                                                    ReportToxicologyResultType.Abnormal));
            }

            return viewModels;
        }

        /// <summary>
        /// For each distinct ResultType in toxicologyByTest, takes the order's Toxicology tests
        /// whose TestId appears among that type's entries. Only the earliest link by ResultDateTime
        /// is kept per TestId. A computed dose message is appended, followed by those entries
        /// newest first. After that, at most one Qualitative-test entry is appended, and only when
        /// the toxicology pass produced nothing.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModel> GetAllToxicologyLevelByTest(
Order order,
IReadOnlyCollection<ToxicologyByTestViewModel> toxicologyByTest)
{
var viewModels = new List<LaboratoryResultViewModel>();

            // An empty toxicologyByTest returns an empty list before any order tests are examined.
            if (!toxicologyByTest.Any())
                return viewModels;

            (from result in toxicologyByTest.Select(p => p.ResultType).Distinct()
             let toxicologies = order.M2MOrderTests.Where(
                                          p =>
                                              p.Test.Type == TestType.Toxicology &&
                                              toxicologyByTest.Where(t => t.ResultType == result)
                                                              .Select(t => t.TestId)
                                                              .Contains(p.TestId))
                                      .GroupBy(p => p.TestId)
                                      .Select(p => p.OrderBy(t => t.ResultDateTime).FirstOrDefault())
             select new
              {
                  result,
                  toxicologies
              }).ToList()
                .ForEach(
                         p =>
                         {
                             var view = new List<LaboratoryResultViewModel>();
// viewResult is deferred; the Any and FirstOrDefault calls below build view models from
// p.toxicologies again.
var viewResult = p.toxicologies.Select(m => new LaboratoryResultViewModel(m, p.result));
view.AddRange(viewResult.OrderByDescending(t => t.ResultDateTime));

                             // The earliest entry of this result type is taken as the group's
                             // message source and range.
                             var toxicology = toxicologyByTest.Where(t => t.ResultType == p.result).OrderBy(t => t.ResultTime).FirstOrDefault();
                             // The message is emitted only when this result type has both a
                             // reading and at least one matching toxicology test.
                             if (toxicology != null)
                             {
                                 if (viewResult.Any())
                                 {
// maxDose is the largest value in the Dose collection of the first entry that has one, and
// maxInterval is taken the same way. When no entry has a Dose, maxDose stays null and the expected
// value prints empty.
var maxDose = viewResult.FirstOrDefault(m => m.Dose != null)?.Dose.Max();
var maxInterval = viewResult.FirstOrDefault(m => m.Interval != null)?.Interval.Max();
// The midpoint of the extraordinary range is multiplied by maxDose. Example: maximum 20 and
// minimum 10 give 15, and maxDose 2 gives 30, shown with two decimals and group separators. The
// reading's "." is replaced with "," in the text.
var midResult = (toxicology.ExtraordinaryMaximum + toxicology.ExtraordinaryMinimum) / 2;
var messageResult = $"Resultado {toxicology.Result.Replace(".", ",")} mg/dL.  Admnstrandole {maxDose} cada {maxInterval} Hr, se espera un resultado de {(maxDose * Convert.ToDouble(midResult)):#,##0.00} mg/dL";
// The message rides on the order's first test and carries the reading's ResultTime and ResultType.
// It is added before the group's own entries, so each message precedes its results.
viewModels.Add(new LaboratoryResultViewModel(order.M2MOrderTests.FirstOrDefault(), messageResult, toxicology.ResultTime, ReportToxicologyResultType.Message, toxicology.ResultType));
                                 }
}

                             viewModels.AddRange(view);
                         });

            // Qualitative tests are matched the same way, each paired with the first Dose and
            // Interval of the latest reading of its result type. viewModels.Any() is evaluated
            // when Take is called, before AddRange runs. So when the toxicology pass added
            // anything, Take(0) adds nothing; otherwise only the newest qualitative entry is
            // added.
            viewModels.AddRange((from result in toxicologyByTest.Select(p => p.ResultType).Distinct()
                                 let toxicologies = order.M2MOrderTests.Where(
                                                              p =>
                                                                  p.Test.Type == TestType.Qualitative &&
toxicologyByTest.Where(t => t.ResultType == result)
.Select(t => t.TestId)
.Contains(p.TestId))
.GroupBy(p => p.TestId)
.Select(p => p.OrderBy(t => t.ResultDateTime).FirstOrDefault())
from toxicology in toxicologies
let toxica = toxicologyByTest.Where(t => t.ResultType == result)
.OrderByDescending(t => t.ResultTime).FirstOrDefault()
where toxica != null
select
new LaboratoryResultViewModel(
toxicology,
result,
toxica.Dose.FirstOrDefault(),
toxica.Interval.FirstOrDefault())).OrderByDescending(p => p.ResultDateTime).Take(viewModels.Any() ? 0 : 1));
            // The list holds each type's message and its toxicology entries in type order, or else
            // at most one qualitative entry.
            return viewModels;
        }

        /// <summary>
        /// Preview twin of GetAllToxicologyLevelByTest with the same grouping, message computation
        /// and placement.
        /// </summary>
        public static IReadOnlyCollection<LaboratoryResultViewModelPreview> GetAllToxicologyLevelByTestPreview(
Order order,
IReadOnlyCollection<ToxicologyByTestViewModel> toxicologyByTest)
{
var viewModels = new List<LaboratoryResultViewModelPreview>();
if (!toxicologyByTest.Any())
return viewModels;
(from result in toxicologyByTest.Select(p => p.ResultType).Distinct()
 let toxicologies = order.M2MOrderTests.Where(
                              p =>
                                  p.Test.Type == TestType.Toxicology &&
                                  toxicologyByTest.Where(t => t.ResultType == result)
                                                  .Select(t => t.TestId)
                                                  .Contains(p.TestId))
                          .GroupBy(p => p.TestId)
                          .Select(p => p.OrderBy(t => t.ResultDateTime).FirstOrDefault())
select new
  {
                      result,
                      toxicologies
                  }).ToList()
    .ForEach(
             p =>
             {
                 var view = new List<LaboratoryResultViewModelPreview>();
var viewResult =
p.toxicologies.Select(m => new LaboratoryResultViewModelPreview(m, p.result));
view.AddRange(viewResult.OrderByDescending(t => t.ResultDateTime));

                 var toxicology = toxicologyByTest.Where(t => t.ResultType == p.result).OrderBy(t => t.ResultTime).FirstOrDefault();
                 if (toxicology != null)
                 {
                     if (viewResult.Any())
                     {
var maxDose = viewResult.FirstOrDefault(m => m.Dose != null)?.Dose.Max();
var maxInterval = viewResult.FirstOrDefault(m => m.Interval != null)?.Interval.Max();
var midResult = (toxicology.ExtraordinaryMaximum + toxicology.ExtraordinaryMinimum) / 2;
var messageResult =
$"Resultado {toxicology.Result.Replace(".", ",")} mg/dL.  Admnstrandole {maxDose} cada {maxInterval} Hr, se espera un resultado de {(maxDose * Convert.ToDouble(midResult)):#,##0.00} mg/dL";
viewModels.Add(new LaboratoryResultViewModelPreview(order.M2MOrderTests.FirstOrDefault(),
    messageResult,
    toxicology.ResultTime, ReportToxicologyResultType.Message, toxicology.ResultType));
                     }
}

                 viewModels.AddRange(view);
             });

            // As in the non-preview version, the Take count is fixed before AddRange runs, so at
            // most one qualitative preview entry is added, and only when nothing came before it.
            viewModels.AddRange((from result in toxicologyByTest.Select(p => p.ResultType).Distinct()
                                 let toxicologies = order.M2MOrderTests.Where(
                                                              p =>
                                                                  p.Test.Type == TestType.Qualitative &&
toxicologyByTest.Where(t => t.ResultType == result)
.Select(t => t.TestId)
.Contains(p.TestId))
.GroupBy(p => p.TestId)
.Select(p => p.OrderBy(t => t.ResultDateTime).FirstOrDefault())
from toxicology in toxicologies
let toxica = toxicologyByTest.Where(t => t.ResultType == result)
.OrderByDescending(t => t.ResultTime).FirstOrDefault()
where toxica != null
select
new LaboratoryResultViewModelPreview(
toxicology,
result,
toxica.Dose.FirstOrDefault(),
toxica.Interval.FirstOrDefault())).OrderByDescending(p => p.ResultDateTime)
.Take(viewModels.Any() ? 0 : 1));
            // Returns the same shape as the non-preview version: messages followed by their
            // entries, or a single qualitative entry.
            return viewModels;
        }
}
}
