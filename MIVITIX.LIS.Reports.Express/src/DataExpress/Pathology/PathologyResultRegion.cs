/*
 * Turns laboratory orders and their tests into flat rows of pathology report comments for a report
 * region. A Build overload must run first. Each one assigns the private pathResults sequence,
 * which OrderIds and GetResults then read for each order. The preview entry point picks a path
 * from the type of the preview configs: by order, by test, or a join with pathology configs. The
 * other overloads read result comments from each test's ValidRun and fall back to placeholder rows
 * with an Ordered status when no comment rows come out. Tests pass through the inherited
 * GetTestwithoutConfidentials, whose data comes from the confidential test list given to the
 * constructor.
 */
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Pathology
{
    public class PathologyResultRegion : RegionBase
    {
        /// <summary>
        /// Holds the rows from the last Build call. Several overloads store a deferred LINQ query
        /// here, so each read re-runs it against the items that were given. It stays null until a
        /// Build overload runs.
        /// </summary>
        private IEnumerable<PathologyResultViewModel> pathResults;

        public PathologyResultRegion(IEnumerable<ClientConfidentialTestDTO> confidentialTests)
            : base(confidentialTests, null)
        {
        }

        /// <summary>
        /// Returns the distinct order ids of the built rows, in order of first appearance. A Build
        /// call must come first.
        /// </summary>
        public IEnumerable<int> OrderIds
        {
            get
            {
                return pathResults.GroupBy(pr => pr.OrderId).Select(g => g.Key);
            }
        }

        /// <summary>
        /// Checks the preview configs in a fixed order: any OrderPreviewResultConfig, then any
        /// TestPreviewResultConfig, then configs with no Pathology category, and last a join with
        /// PathologyPreviewResultConfig entries. Only the first branch that matches runs.
        /// </summary>
        public void Build(IEnumerable<Order> items, IEnumerable<IPreviewResultConfig> previewConfig)
        {
            var previewOrderResultConfig = previewConfig.Select(prc =>
                prc as OrderPreviewResultConfig).ToArray();

            if (previewOrderResultConfig.Any(opc => opc != null))
            {
                // Keeps an order only when its Id appears in an order config. Passing true selects
                // the preview overload, which keeps result comments of every status.
                Build(items.Where(order => (previewOrderResultConfig.Where(oprc => oprc != null)
                    .Select(oprc => oprc.OrderId).Contains(order.Id))), true);
                return;
            }

            var previewTestResultConfig = previewConfig.Select(prc =>
                prc as TestPreviewResultConfig).ToArray();
            if (previewTestResultConfig.Any(ptrc => ptrc != null))
            {
                // Drops test configs of other categories. The ids are matched against each order
                // test's Id, and preview is off, so only Current, RePublished and Removed comments
                // are kept.
                var testIds = previewTestResultConfig.Where(ptrc => ptrc != null && ptrc.Category == ReportCategory.Pathology)
                    .Select(ptrc => ptrc.TestId).ToArray();
                Build(items, testIds, false);
                return;
            }

            // All returns true on an empty sequence, so with no configs at all both checks pass
            // and the plain Build(items) runs.
            if(previewConfig.All(pc => pc.Category != ReportCategory.Pathology))
            {
                if(previewConfig.All(pc => pc.ShowAllTest))
                {
                    Build(items);
                    return;
                }

                // When the configs are all non-pathology and not all of them ask to show every
                // test, the region gets an empty list rather than null.
                pathResults = new List<PathologyResultViewModel>();
                return;
            }

            // Reaching this line means at least one config has the Pathology category. Cast throws
            // InvalidCastException if any config is not a PathologyPreviewResultConfig.
            var configs = previewConfig.Cast<PathologyPreviewResultConfig>();
            var tests = GetTestwithoutConfidentials(items.SelectMany(o => o.Tests))
                .Where(t => t.Test.Type == TestType.Pathology).ToList();
            // Inner join on the (OrderId, TestId) pair, which anonymous types compare by value. A
            // test with no matching config gives no row, and two configs for one test give two
            // rows. Report fields come from the config, a WithRun test is shown as Ordered, and
            // ToList fixes the rows at build time.
            pathResults = tests.Join(configs,
                t => new { OrderId = t.OrderId, TestId = t.TestId },
                r => new { OrderId = r.OrderId, TestId = r.TestId },
                (t, r) => new PathologyResultViewModel
                {
                    OrderId = t.OrderId,
                    Sort = r.Sort,
                    ReportId = r.ReportId,
                    ResultTitle = r.ReportName,
                    ResultComment = r.Comment,
                    Status = r.Status,
                    TestId = t.TestId,
                    TestName = t.Test.ShortName,
                    TestStatusFormatted = t.Status == MIVITIX.Core.Shared.Enums.TestStatus.WithRun ? 
                            MIVITIX.Core.Shared.Enums.TestStatus.Ordered.ValueToString(true) : t.Status.ValueToString(true),
                }).ToList();
        }

        /// <summary>
        /// Returns a materialised list of the rows for one order, which is empty when none match.
        /// </summary>
        public IEnumerable<PathologyResultViewModel> GetResults(int orderId)
        {
            return pathResults.Where(pr => pr.OrderId == orderId).ToList();
        }

        public void Build(IEnumerable<Order> items)
        {
            pathResults = GetPathologyResultForTestsWithRun(items.SelectMany(o => o.Tests));
            // The placeholder fallback runs only when no test anywhere produced a row. If even one
            // test has comments, tests without comments get no row at all.
            if (!pathResults.Any())
            {
                pathResults = GetTestwithoutConfidentials(items.SelectMany(o => o.Tests))
                    .Where(t => t.Test.Type == TestType.Pathology)
                    .Select(t => new PathologyResultViewModel()
                    {
                        OrderId = t.OrderId,
                        TestId = t.TestId,
                        TestName = t.Test.ShortName,
                        TestStatusFormatted = MIVITIX.Core.Shared.Enums.TestStatus.Ordered.ValueToString(true),
                    });
            }
        }

        /// <summary>
        /// Unlike GetPathologyResultForTestsWithRun, these rows carry no TestId, TestName or test
        /// status, and the comment text is copied unchanged. Outside preview, only Current,
        /// RePublished and Removed comments are kept.
        /// </summary>
        public void Build(IEnumerable<Order> items, int[] testIds, bool preview = false)
        {
            pathResults = GetTestwithoutConfidentials(items.SelectMany(o => o.Tests))
                .Where(t => t.Test.Type == TestType.Pathology && t.ValidRun != null && testIds.Contains(t.Id))
                .SelectMany(t => t.ValidRun.ResultComments.Where(r => preview == false ? (r.Status == MIVITIX.Core.Shared.Enums.PathologyReportStatus.Current || r.Status == MIVITIX.Core.Shared.Enums.PathologyReportStatus.RePublished || r.Status == MIVITIX.Core.Shared.Enums.PathologyReportStatus.Removed) : true)
                    .Select(r => new { t, r }))
                .Select(c => new PathologyResultViewModel()
                {
                    OrderId = c.t.OrderId,
                    Sort = c.r.Sort,
                    ReportId = c.r.Id,
                    ResultTitle = c.r.ReportName,
                    ResultComment = c.r.ResultComment,
                    Status = c.r.Status,
                });
            // Any enumerates the deferred query once. The fallback lists tests that have no
            // ValidRun and is not limited to testIds.
            if (!pathResults.Any())
            {
                pathResults = GetTestwithoutConfidentials(items.SelectMany(o => o.Tests))
                    .Where(t => t.Test.Type == TestType.Pathology && t.ValidRun == null)
                    .Select(t => new PathologyResultViewModel()
                    {
                        OrderId = t.OrderId,
                        TestId = t.TestId,
                        TestName = t.Test.ShortName,
                        TestStatusFormatted = MIVITIX.Core.Shared.Enums.TestStatus.Ordered.ValueToString(true),
                    });
            }
        }

        /// <summary>
        /// Works the same as the testIds overload but without the id filter. With preview set to
        /// true, comments of every status are kept, including Draft.
        /// </summary>
        public void Build(IEnumerable<Order> items, bool preview = false)
        {
            pathResults = GetTestwithoutConfidentials(items.SelectMany(o => o.Tests))
                .Where(t => t.Test.Type == TestType.Pathology && t.ValidRun != null)
                .SelectMany(t => t.ValidRun.ResultComments.Where(r => preview == false ? (r.Status == MIVITIX.Core.Shared.Enums.PathologyReportStatus.Current || r.Status == MIVITIX.Core.Shared.Enums.PathologyReportStatus.RePublished || r.Status == MIVITIX.Core.Shared.Enums.PathologyReportStatus.Removed) : true)
                    .Select(r => new { t, r }))
                .Select(c => new PathologyResultViewModel()
                {
                    OrderId = c.t.OrderId,
                    Sort = c.r.Sort,
                    ReportId = c.r.Id,
                    ResultTitle = c.r.ReportName,
                    ResultComment = c.r.ResultComment,
                    Status = c.r.Status,
                });
            if (!pathResults.Any())
            {
                pathResults = GetTestwithoutConfidentials(items.SelectMany(o => o.Tests))
                    .Where(t => t.Test.Type == TestType.Pathology && t.ValidRun == null)
                    .Select(t => new PathologyResultViewModel()
                    {
                        OrderId = t.OrderId,
                        TestId = t.TestId,
                        TestName = t.Test.ShortName,
                        TestStatusFormatted = MIVITIX.Core.Shared.Enums.TestStatus.Ordered.ValueToString(true),
                    });
            }
        }

        /// <summary>
        /// Follows the same steps as the overload that takes orders, but for a flat list of tests.
        /// Here the fallback filters to pathology tests without a ValidRun before the confidential
        /// filter, not after it.
        /// </summary>
        public void Build(IEnumerable<M2MOrderTest> items)
        {
            pathResults = pathResults = GetPathologyResultForTestsWithRun(items);
            if (!pathResults.Any())
            {
                pathResults = GetTestwithoutConfidentials(items.Where(t => t.Test.Type == TestType.Pathology && t.ValidRun == null))
                    .Select(t => new PathologyResultViewModel()
                    {
                        OrderId = t.OrderId,
                        TestId = t.TestId,
                        TestName = t.Test.ShortName,
                        TestStatusFormatted = MIVITIX.Core.Shared.Enums.TestStatus.Ordered.ValueToString(true),
                    });
            }
        }

        /// <summary>
        /// Makes one row per result comment of each pathology test that has a ValidRun, so a test
        /// with three comments gives three rows.
        /// </summary>
        private IEnumerable<PathologyResultViewModel> GetPathologyResultForTestsWithRun(IEnumerable<M2MOrderTest> testsWithRun)
        {
            return GetTestwithoutConfidentials(testsWithRun
                .Where(t => t.Test.Type == TestType.Pathology && t.ValidRun != null))
                .SelectMany(t => t.ValidRun.ResultComments.Select(r => new { t, r }))
                .Select(c =>
                {
                    // The displayed test status depends on the whole run, not on the current
                    // comment. A WithRun test becomes Authorised if any of its comments is Current
                    // and Ordered otherwise, while other statuses pass through. For example, a
                    // WithRun test with a Draft comment and a Current comment is Authorised.
                    var testStatus = c.t.ValidRun.ResultComments.Any(cda => cda.Status == MIVITIX.Core.Shared.Enums.PathologyReportStatus.Current)
                            && c.t.Status == MIVITIX.Core.Shared.Enums.TestStatus.WithRun ? 
                            MIVITIX.Core.Shared.Enums.TestStatus.Authorised : (c.t.Status == MIVITIX.Core.Shared.Enums.TestStatus.WithRun ? 
                            MIVITIX.Core.Shared.Enums.TestStatus.Ordered : c.t.Status);
                    // The comment text is blanked for Ordered tests and for deleted, Draft,
                    // Superseded or Unpublished reports. In the example above, the Draft row gets
                    // an empty comment and the Current row keeps its text.
                    return new PathologyResultViewModel()
                    {
                        OrderId = c.t.OrderId,
                        Sort = c.r.Sort,
                        ReportId = c.r.Id,
                        ResultTitle = c.r.ReportName,
                        ResultComment = testStatus != MIVITIX.Core.Shared.Enums.TestStatus.Ordered && !c.r.Deleted
                            && c.r.Status != MIVITIX.Core.Shared.Enums.PathologyReportStatus.Draft
                            && c.r.Status != MIVITIX.Core.Shared.Enums.PathologyReportStatus.Superseded
                            && c.r.Status != MIVITIX.Core.Shared.Enums.PathologyReportStatus.Unpublished ?
                            c.r.ResultComment : string.Empty,
                        Status = c.r.Status,
                        TestId = c.t.TestId,
                        TestName = c.t.Test.ShortName,
                        TestStatusFormatted = testStatus.ValueToString(true),
                    };
                });
        }
    }
}
