/*
 * Builds the ordered list of lines for a laboratory toxicology report from an order's tests.
 * GetToxicologyResults picks the uncancelled discrete toxicology tests and maps each order to the
 * medications it lists. It then appends groups of lines in turn: optional screen/specimen lines,
 * expected positives, unexpected negatives, unexpected positives, other medications, ratio
 * results, comments and previous abnormal results. Small predicates and factory methods choose the
 * tests for each group and set its ReportToxicologyResultType. ExcludeRedundantRatioTests filters
 * the ratio tests, and FillPreviousPositiveResults queries the unit of work for the patient's
 * earlier results.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Local.ViewModels;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static partial class LaboratoryReportHelpers
    {
        /// <summary>
        /// Returns the lines in group order; resultTypeParam gets the name of the ratio lines'
        /// result type when all of them share one type, and is empty otherwise.
        /// </summary>
        public static List<LaboratoryResultViewModel> GetToxicologyResults(IUnitOfWork context, IList<M2MOrderTest> tests, out string resultTypeParam, bool includeScreenSpecimen = true)
        {
            var resultList = new List<LaboratoryResultViewModel>();

            var discreteTests = tests.Where(IsToxicologyExcluded)
                .Where(IsOrderActiveForTest).ToList();

            // One entry per order id with the medication ids that order lists; several tests on
            // one order collapse into one entry, though its id array may then repeat ids.
            var drugsIndicator = discreteTests
                .Select(x => x.Order)
                .SelectMany(x => x.Medications, (order, mntOrder) => new {order = order.Id, med = mntOrder.MedicationId})
                .GroupBy(x => new { x.order })
                .Select(x => new { x.Key.order, MedTestIDs = x.Select(y => y.med).ToArray() })
                .ToList();

            #region Screen/Specimen

            // Screen/specimen lines are built from every test passed in, not only the discrete
            // ones.
            if (includeScreenSpecimen)
            {
                resultList.AddRange(BuildToxicologyResults(tests));
            }

            #endregion

            // One ExpectedPositive line per pair of a reviewed, released test and a medication
            // that the test measures and its order lists, so a test measuring two listed
            // medications gives two lines.
            var testResultList = discreteTests
                .Where(IsVerifiedAndReleased)
                .SelectMany(x => GetFilteredMedications(x, drugsIndicator.Where(y => y.order == x.Order.Id).SelectMany(y => y.MedTestIDs)), CreateMedicationResultView)
                .ToList();
            
            resultList.AddRange(testResultList);

            // Distinct (order, medication) pairs already reported as expected positive, so that
            // the same pair is not reported again below as an unexpected negative.
            var orderMedications = testResultList
                .GroupBy(x => new { order = x.OrderId, med = x.MedicationID })
                .Select(x => x.Key)
                .ToArray();

            // Same pairing for reviewed, preliminary-released tests, tagged UnexpectedNegative;
            // the anonymous keys compare by value, so a pair such as order 5 with medication 12
            // that is already in orderMedications is dropped.
            var outTestResult = discreteTests
                .Where(IsSpecialReleasedVerified).ToList()
                .SelectMany(x => GetFilteredMedications(x, drugsIndicator.Where(y => y.order == x.Order.Id).SelectMany(y => y.MedTestIDs)), CreateMedicationResultType2)
                .ToList()
                .Where(y => !orderMedications.Contains(new { order = y.OrderId, med = y.MedicationID }));

            resultList.AddRange(outTestResult);

            // Released tests that measure none of their order's medications become
            // UnexpectedPositive lines, one per test and with no medication set.
            var releasedTests = discreteTests
                .Where(IsReleasedReportNotContaining)
                .Select(CreateResultViewType3).ToList();

            resultList.AddRange(releasedTests);

            // Receives the lines gathered so far along with the discrete tests, so it has to run
            // after the groups above have been added.
            var otherMedications = ToxicologyReportHelpers.GetOtherMedications1(resultList, discreteTests, false);

            // Inner join on order id: every discrete test pairs with every other medication of its
            // order, so an order with two discrete tests and three other medications yields six
            // lines.
            var otherMedicationResults = discreteTests
                .Join(otherMedications, GetOrderId, GetOtherMedicationOrderId, CreateOtherMedicationResult);

            resultList.AddRange(otherMedicationResults);

            // Ratio lines come from all tests, not only the discrete ones, after redundant
            // difference-in-times tests are removed.
            var ratioResults = ExcludeRedundantRatioTests(tests)
                .Where(IsToxicologyExcludedForTest)
                .Select(CreateResultViewType7).ToList();

            resultList.AddRange(ratioResults);

            resultTypeParam = string.Empty;
            // Distinct result types among the ratio lines; with none, or with two or more, the
            // parameter stays empty.
            var resultTypeList = ratioResults.GroupBy(x => x.ResultType).Select(x => x.Key).ToList();
            if (resultTypeList.Count == 1)
            {
                resultTypeParam = EnumHelper.ValueToString(typeof(ResultType), resultTypeList.First(), true);
            }

            // Comment lines come only from released discrete tests.
            var comments = OrderReportHelpers.LgetCommentLines(discreteTests.Where(IsReleased), ReportToxicologyResultType.Default);
            resultList.AddRange(comments);

            // Every released or preliminary-released test is a candidate; only those with an
            // earlier abnormal result survive FillPreviousPositiveResults.
            var validLines = FillPreviousPositiveResults(context, tests.Where(IsReleasedTestOrResult)
                .Select(CreateResultViewType8).ToList());

            resultList.AddRange(validLines);

            return resultList;
        }

        /// <summary>
        /// Keeps every test without a difference-in-times formula. The checks for a
        /// difference-in-times test don't look at that test itself, so either all such tests are
        /// kept or none are. They are kept when the list holds a released non-difference test that
        /// has alternate names, because that one test satisfies both checks.
        /// </summary>
        private static List<M2MOrderTest> ExcludeRedundantRatioTests(IList<M2MOrderTest> tests)
        {
            var dr_Filter = new List<M2MOrderTest>();

            foreach (var dr in tests)
            {
                if (dr.RatioFormula() == RatioFormula.DiffenceInTimes)
                {
                    if (tests.Any(IsCodeMatchReleased))
                    {
                        if (tests.Any(IsAlternateCodeReleased))
                        {
                            dr_Filter.Add(dr);
                        }
                    }
                }
                else
                {
                    dr_Filter.Add(dr);
                }
            }
            return dr_Filter;
        }

        // Discrete toxicology tests: toxicology tests outside the screen/specimen types that
        // BuildToxicologyResults lists.
        private static bool IsToxicologyExcluded(M2MOrderTest test) =>
            test.Test.Type == TestType.Toxicology && !ToxicologyTypes.Contains(test.Test.ToxicologyType);

        private static bool IsOrderActiveForTest(M2MOrderTest test) => !test.Cancelled;

        /// <summary>
        /// Reviewed and fully released tests feed the expected-positive lines.
        /// </summary>
        private static bool IsVerifiedAndReleased(M2MOrderTest test) => test.Reviewed && test.Released;

        /// <summary>
        /// Reviewed tests that are only preliminarily released feed the unexpected-negative lines.
        /// </summary>
        private static bool IsSpecialReleasedVerified(M2MOrderTest test) => test.Reviewed && test.PreliminaryReleased;

        private static bool IsReleased(M2MOrderTest test) => test.Released;

        /// <summary>
        /// Any released or preliminary-released test is checked for previous abnormal results.
        /// </summary>
        private static bool IsReleasedTestOrResult(M2MOrderTest test) => test.Released || test.PreliminaryReleased;

        // Released tests that measure none of the medications on their order.
        private static bool IsReleasedReportNotContaining(M2MOrderTest test) =>
            test.Released && !test.Test.Medications.Any(m => test.Order.Medications.Any(o => o.MedicationId == m.Id));

        /// <summary>
        /// Any test with a ratio formula becomes a ratio line, whether it is a toxicology test or
        /// not.
        /// </summary>
        private static bool IsToxicologyExcludedForTest(M2MOrderTest test) => test.RatioFormula() != RatioFormula.None;

        // The two tests a difference-in-times ratio compares, by code and by alternate name, must
        // both be released.
        private static bool IsCodeMatchReleased(M2MOrderTest test) => test.Released && test.RatioFormula() != RatioFormula.DiffenceInTimes;

        private static bool IsAlternateCodeReleased(M2MOrderTest test) =>
            test.Released && !string.IsNullOrEmpty(test.Test.AlternateNames) && test.RatioFormula() != RatioFormula.DiffenceInTimes;

        // The medications the test measures that the order lists (medicationIds).
        private static IEnumerable<Medication> GetFilteredMedications(M2MOrderTest test, IEnumerable<int> medicationIds) =>
            test.Test.Medications.Where(m => medicationIds.Contains(m.Id));

        /// <summary>
        /// Each factory below creates one line for the test and tags it with the result type of its
        /// report group; the medication variants also pass the measured medication.
        /// </summary>
        private static LaboratoryResultViewModel CreateMedicationResultView(M2MOrderTest test, Medication medication) =>
            new LaboratoryResultViewModel(test, ReportToxicologyResultType.ExpectedPositive, medication);

        private static LaboratoryResultViewModel CreateMedicationResultType2(M2MOrderTest test, Medication medication) =>
            new LaboratoryResultViewModel(test, ReportToxicologyResultType.UnexpectedNegative, medication);

        private static LaboratoryResultViewModel CreateResultViewType3(M2MOrderTest test) =>
            new LaboratoryResultViewModel(test, ReportToxicologyResultType.UnexpectedPositive);

        private static LaboratoryResultViewModel CreateResultViewType7(M2MOrderTest test) =>
            new LaboratoryResultViewModel(test, ReportToxicologyResultType.StandardResult);

        private static LaboratoryResultViewModel CreateResultViewType8(M2MOrderTest test) =>
            new LaboratoryResultViewModel(test, ReportToxicologyResultType.PreviuosResults);

        /// <summary>
        /// Join key: a test and an other-medication entry match when their order ids are equal.
        /// </summary>
        private static int GetOrderId(M2MOrderTest test) => test.OrderId;

        private static int GetOtherMedicationOrderId(OtherMedicationViewModel otherMedication) => otherMedication.OrderId;

        /// <summary>
        /// No Medication entity is passed here; the line's name is copied from the other-medication
        /// entry.
        /// </summary>
        private static LaboratoryResultViewModel CreateOtherMedicationResult(M2MOrderTest test, OtherMedicationViewModel otherMedication) =>
            new LaboratoryResultViewModel(test, ReportToxicologyResultType.OtherMedicationResult) { MedicationName = otherMedication.MedicationName };

        /// <summary>
        /// Fills each line's four previous-result columns from the patient's earlier abnormal
        /// results of the same test on other orders, newest first; only lines with one at least
        /// are returned.
        /// </summary>
        private static IEnumerable<LaboratoryResultViewModel> FillPreviousPositiveResults(IUnitOfWork context, List<LaboratoryResultViewModel> lines)
        {
            // Only lines that found at least one earlier result are collected here.
            var validLines = new List<LaboratoryResultViewModel>();
            // The order repository is fetched once, then used inside each per-line query to check
            // that the candidate's order has the same patient and an earlier date.
            var orders = context.GetRepository<Order>().GetAll(false);
            foreach (var line in lines)
            {
                // One query per line: the same test, released, on another order of the same
                // patient with an earlier order date, sorted newest first and cut to four.
                var previous = context.GetRepository<M2MOrderTest>().GetAll(false)
                    .Where(t => t.TestId == line.TestId && t.Released && t.OrderId != line.OrderId &&
                                orders.Any(o => o.Id == line.OrderId && o.PatientId == t.Order.PatientId && o.OrderDate > t.Order.OrderDate))
                    .GetAbnormalTests()
                    .OrderByDescending(t => t.Order.OrderDate)
                    .Take(4)
                    .Select(t => new { t.ValidRun.Result, t.Order.CollectionDate, t.Order.OrderDate })
                    .ToList();
                if (previous.Count == 0)
                    continue;
                // Four nulls are appended so that indices 0 to 3 always exist; with two previous
                // results the array starts r1, r2, null, null, and the last two columns stay
                // empty.
                var results = previous.Select(t => t.Result).Concat(Enumerable.Repeat<string>(null, 4)).ToArray();
                // Each date is the collection date, or the order date when there is no collection
                // date, formatted as a short date in the current culture.
                var dates = previous.Select(t => (t.CollectionDate ?? t.OrderDate).ToShortDateString()).Concat(Enumerable.Repeat<string>(null, 4)).ToArray();
                line.PreviousResult1 = results[0];
                line.PreviousResult2 = results[1];
                line.PreviousResult3 = results[2];
                line.PreviousResult4 = results[3];
                line.PreviousCollectionDate1 = dates[0];
                line.PreviousCollectionDate2 = dates[1];
                line.PreviousCollectionDate3 = dates[2];
                line.PreviousCollectionDate4 = dates[3];
                validLines.Add(line);
            }
            return validLines;
        }
    }
}
