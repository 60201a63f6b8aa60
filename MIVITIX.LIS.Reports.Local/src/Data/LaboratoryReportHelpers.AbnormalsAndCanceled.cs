/*
 * Builds laboratory report rows from order-test links. One method turns released tests into
 * preview rows, adds a second row for each test GetAbnormalTests selects from them, and appends
 * comment lines for profile tests. The other two load cancelled tests for a set of order IDs and
 * emit them as preview or full view models. Each returns rows in a fixed order: released rows
 * first, then the others, then profile comment lines.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.LIS.Reports.Local.ViewModels;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static partial class LaboratoryReportHelpers
    {
        public static List<LaboratoryResultViewModelPreview> GetNormalandAbnormalsResultsPreview(IEnumerable<M2MOrderTest> tests)
        {
            var result = new List<LaboratoryResultViewModelPreview>();

            // Despite its name, this holds every released test, not just normal ones.
            var normalTests = tests.Where(c => c.Released).ToList();
            var normalTestsPreview = normalTests.Select(c => new LaboratoryResultViewModelPreview(c)).ToList();

            // AsQueryable wraps the already-loaded released list, so the helper filters only these
            // tests. Each test it returns gets a second preview row after the full released list.
            var abnormalTestsPreview = M2MOrderTestHelper.GetAbnormalTests(normalTests.AsQueryable()).AsEnumerable()
                .Select(c => new LaboratoryResultViewModelPreview(c)).ToList();

            result.AddRange(normalTestsPreview);
            result.AddRange(abnormalTestsPreview);

            // Comment lines come only from released profile tests and follow all result rows.
            var resultCommentLines = normalTests.Where(a => a.Test.Type == TestType.Profile).LgetCommentLinesP(null, ReportToxicologyResultType.BOTH).ToList();
            result.AddRange(resultCommentLines);

            return result;
        }

        public static IEnumerable<LaboratoryResultViewModelPreview> GetTestCanceledPreview(IUnitOfWork context, IEnumerable<int> orderIds) 
        {
            var result = new List<LaboratoryResultViewModelPreview>();

            // ToList materializes the query once, so the three filters below reuse the same set.
            // Include loads Test so Test.Type can be read from the loaded rows. An empty orderIds
            // matches nothing and yields an empty result.
            var testSet = context.GetRepository<M2MOrderTest>()
                .GetAll(false).Include(c => c.Test).Where(m2m => orderIds.Contains(m2m.OrderId) && m2m.Cancelled == true).ToList();

            var resultTestCanceled = testSet.Where(c => c.Released).Select(c => new LaboratoryResultViewModelPreview(c));
            result.AddRange(resultTestCanceled);

            var testCanceled = testSet.Where(c => !c.Released).Select(c => new LaboratoryResultViewModelPreview(c));

            // Comment lines cover every cancelled profile test, released or not.
            var testCommentLines = testSet.Where(a => a.Test.Type == TestType.Profile).LgetCommentLinesP(null, ReportToxicologyResultType.BOTH);
            result.AddRange(testCanceled);
            result.AddRange(testCommentLines);

            return result;
        }

        /// <summary>
        /// Mirrors GetTestCanceledPreview in query and row order, but builds full view models and
        /// calls LgetCommentLines instead of LgetCommentLinesP.
        /// </summary>
        public static IEnumerable<LaboratoryResultViewModel> GetTestCanceled(IUnitOfWork context, IEnumerable<int> orderIds)
        {
            var result = new List<LaboratoryResultViewModel>();

            var testSet = context.GetRepository<M2MOrderTest>()
                .GetAll(false).Include(c => c.Test).Where(m2m => orderIds.Contains(m2m.OrderId) && m2m.Cancelled == true).ToList();

            var resultTestCanceled = testSet.Where(c => c.Released).Select(c => new LaboratoryResultViewModel(c));
            result.AddRange(resultTestCanceled);

            var testCanceled = testSet.Where(c => !c.Released).Select(c => new LaboratoryResultViewModel(c));

            var testCommentLines = testSet.Where(a => a.Test.Type == TestType.Profile).LgetCommentLines(ReportToxicologyResultType.BOTH);
            result.AddRange(testCanceled);
            result.AddRange(testCommentLines);

            return result;
        }
    }
}
