using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Enums;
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
        /// Builds the toxicology report lines in a fixed order: specimen lines, verified medication
        /// results, special-released medications not already listed, released tests, other
        /// medications, ratio tests, comments, then earlier positive results.
        /// </summary>
        public static List<LaboratoryResultViewModel> GetToxicologyResults(IUnitOfWork context, IList<M2MOrderTest> tests, out string resultTypeParam, bool includeScreenSpecimen = true)
        {
            var resultList = new List<LaboratoryResultViewModel>();

            var discreteTests = tests.Where(IsToxicologyExcluded)
                .Where(IsOrderActiveForTest).ToList();

            // Maps each order ID to the medication IDs on that order, so later filters can look up
            // the medications for a test's order.
            var drugsIndicator = discreteTests
                .Select(x => x.Order)
                .SelectMany(x => x.M2MMedicationOrders, (order, mntOrder) => new {order = order.ID, med = mntOrder.MedicationID})
                .GroupBy(x => new { x.order })
                .Select(x => new { x.Key.order, MedTestIDs = x.Select(y => y.med).ToArray() })
                .ToList();

            #region Screen/Specimen

            if (includeScreenSpecimen)
            {
                resultList.AddRange(BuildToxicologyResults(tests));
            }

            #endregion

            var testResultList = discreteTests
                .Where(IsVerifiedAndReleased)
                .SelectMany(x => GetFilteredMedications(x, drugsIndicator.Where(y => y.order == x.Order.ID).SelectMany(y => y.MedTestIDs)), CreateMedicationResultView)
                .ToList();
            
            resultList.AddRange(testResultList);

            var orderMedications = testResultList
                .GroupBy(x => new { order = x.OrderID, med = x.MedicationID })
                .Select(x => x.Key)
                .ToArray();

            // Drops any order and medication pair already produced by the verified results above,
            // so a medication is listed once per order.
            var outTestResult = discreteTests
                .Where(IsSpecialReleasedVerified).ToList()
                .SelectMany(x => GetExcludedMedications(x, drugsIndicator.Where(y => y.order == x.Order.ID).SelectMany(y => y.MedTestIDs)), CreateMedicationResultType2)
                .ToList()
                .Where(y => !orderMedications.Contains(new { order = y.OrderID, med = y.MedicationID }));

            resultList.AddRange(outTestResult);

            var releasedTests = discreteTests
                .Where(IsReleasedReportNotContaining)
                .Select(CreateResultViewType3).ToList();

            resultList.AddRange(releasedTests);

            // Receives the lines built so far, so this call must stay after every medication step
            // above.
            var otherMedications = ToxicologyReportHelpers.GetOtherMedications1(resultList, discreteTests, false);

            var otherMedicationResults = discreteTests
                .Join(otherMedications, GetOrderId, GetOtherMedicationOrderId, CreateOtherMedicationResult);

            resultList.AddRange(otherMedicationResults);

            var ratioResults = ExcludeRedundantRatioTests(tests)
                .Where(IsToxicologyExcludedForTest)
                .Select(CreateResultViewType7).ToList();

            resultList.AddRange(ratioResults);

            // Stays empty unless every ratio line has the same ResultTypeSelected; it is also
            // empty when there are no ratio lines.
            resultTypeParam = string.Empty;
            var resultTypeList = ratioResults.GroupBy(x => x.ResultTypeSelected).Select(x => x.Key).ToList();
            if (resultTypeList.Count == 1)
            {
                resultTypeParam = EnumHelper.ValueToString(typeof(ResultType), resultTypeList.First(), true);
            }

            var comments = OrderReportHelpers.LgetCommentLines(discreteTests.Where(IsReleased), ReportToxicologyResultType.Default);
            resultList.AddRange(comments);

            // Reads from the full test list rather than discreteTests, so tests that the earlier
            // filters removed can still appear here.
            var validLines = FillPreviousPositiveResults(context, tests.Where(IsReleasedTestOrResult)
                .Select(CreateResultViewType8).ToList());

            resultList.AddRange(validLines);

            return resultList;
        }

        /// <summary>
        /// Keeps every test whose ratio formula is not DiffenceInTimes. A DiffenceInTimes test is
        /// kept only when the list also matches IsCodeMatchReleased and IsAlternateCodeReleased.
        /// </summary>
        private static List<M2MOrderTest> ExcludeRedundantRatioTests(IList<M2MOrderTest> tests)
        {
            var dr_Filter = new List<M2MOrderTest>();

            foreach (var dr in tests)
            {
                if (dr.RatioFormula() == RatioFormula.DiffenceInTimes)
                {
                    // Both checks run over the whole list, not over dr, so every DiffenceInTimes
                    // test is either kept together or dropped together.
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
    }
}
