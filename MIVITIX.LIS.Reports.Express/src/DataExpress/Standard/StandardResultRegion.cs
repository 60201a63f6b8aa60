/*
 * Builds view models for standard test results from orders and keeps two lists: all results, and
 * the abnormal subset of them. Each Build overload replaces both lists. GetResults,
 * GetAbnormalResults and OrderIds then only filter what the most recent Build stored. The overload
 * that takes preview configs picks one of the other overloads based on the kind of configs it
 * receives. If it gets plain standard configs, it joins them to the order tests itself. Every path
 * first passes tests through the base class's GetTestwithoutConfidentials and gets physician
 * identifiers from the base class.
 */
using DevExpress.DataAccess.Sql;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels;
using MIVITIX.LIS.Reports.Express.ViewModels.Standard;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Standard
{
    public class StandardResultRegion : RegionBase
    {
        /// <summary>
        /// All overloads except the preview-config join exclude tests whose toxicology type is in
        /// this set.
        /// </summary>
        private readonly ToxicologyType[] _toxicologyTypes = { ToxicologyType.DrugOfAbuse, ToxicologyType.Other };
        /// <summary>
        /// Starts empty, so GetResults and OrderIds return empty sequences before any Build runs.
        /// </summary>
        private IEnumerable<StandardResultViewModel> _data = new List<StandardResultViewModel>();
        /// <summary>
        /// This stays empty until a Build overload fills it. The category-only return path never
        /// sets it, so GetAbnormalResults then returns nothing.
        /// </summary>
        private List<StandardResultViewModel> _abnormal = new List<StandardResultViewModel>();


        public StandardResultRegion(IEnumerable<ClientConfidentialTestDTO> confidentialTests, Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physicians) : base(confidentialTests, physicians)
        {
        }

        public void Build(IEnumerable<Order> items, ICollection<IPreviewResultConfig> previewConfig)
        {

            // The as cast turns each non-order config into null. If even one entry is an order
            // config, only the order configs choose which orders are built, in preview mode, and
            // all other entries are ignored.
            var data = previewConfig.Select(c => c as OrderPreviewResultConfig).ToArray();

            if (data.Any(c => c != null))
            {
                Build(items.Where(c => data.Where(d => d != null).Select(d => d.OrderId).Contains(c.Id)), true);
                return;
            }

            var testconfgiurations = previewConfig.Select(c => c as TestPreviewResultConfig).ToArray();

            if (testconfgiurations.Any(c => c != null))
            {
                // Only test configs in the Standard category contribute ids. If none qualify, the
                // id array is empty and the result is empty.
                var tests = testconfgiurations.Where(c => c != null && c.Category == ReportCategory.Standard).Select(c => c.TestId).ToArray();

                Build(items, tests);
                return;
            }

            // When every config has a non-default category, results are built only if all of them
            // set ShowAllTest. Otherwise the method returns and leaves the earlier _data
            // untouched.
            if (previewConfig.All(c => c.Category != default))
            {
                if (previewConfig.All(c => c.ShowAllTest))
                {
                    Build(items);
                }
                return;
            }

            // Cast throws InvalidCastException if any remaining config is not a
            // StandardPreviewResultConfig.
            var config = previewConfig.Cast<StandardPreviewResultConfig>();

            var tests2 = GetTestwithoutConfidentials(items
                .SelectMany(c => c.Tests))
                .Where(c => c.Test.Type == TestType.Test || c.Test.Type == TestType.Panel || c.Test.ResultType == ResultType.Report)
                .ToList();

            // This is an inner join on the pair (OrderId, TestId). Tests without a matching config
            // are dropped. Two configs for the same pair produce two view models. This path
            // applies no toxicology filter.
            _data = tests2.Join(config, c => new { order = c.OrderId, testid = c.TestId }, c1 => new { order = c1.OrderId, testid = c1.TestId }, (c, c1) => new StandardResultViewModel(c, c1)
            {
                PhysicianIdentifier = GetPhysicianIdentifier(c.OrderId, c.PhysicianId)
            }).ToList();

            _abnormal = new List<StandardResultViewModel>();
            _abnormal.AddRange(_data.Where(c => c.IsAbnormal));
        }

        public void Build(IEnumerable<Order> items, IEnumerable<int> testIds)
        {

            var tests2 = GetTestwithoutConfidentials(items.SelectMany(c => c.Tests))
                .Where(c => c.Test.Type == TestType.Test || c.Test.Type == TestType.Panel || c.Test.ResultType == ResultType.Report)
                .Where(c => !_toxicologyTypes.Contains(c.Test.ToxicologyType))
                .Where(c => testIds.Contains(c.Id));

            _data = tests2.Select(c => new StandardResultViewModel(c, true)
            {
                PhysicianIdentifier = GetPhysicianIdentifier(c.OrderId, c.PhysicianId)
            }).ToList();

            _abnormal = new List<StandardResultViewModel>();
            _abnormal.AddRange(_data.Where(c => c.IsAbnormal));
        }

        public void Build(IEnumerable<M2MOrderTest> tests)
        {

            var tests2 = GetTestwithoutConfidentials(tests)
                .Where(c => c.Test.Type == TestType.Test || c.Test.Type == TestType.Panel || c.Test.ResultType == ResultType.Report)
                .Where(c => !_toxicologyTypes.Contains(c.Test.ToxicologyType));


            _data = tests2.Select(c => new StandardResultViewModel(c, false)
            {
                PhysicianIdentifier = GetPhysicianIdentifier(c.OrderId, c.PhysicianId)
            }).ToList();

            _abnormal = new List<StandardResultViewModel>();
            // Only released results count as abnormal here, unlike the preview paths.
            _abnormal.AddRange(_data.Where(c => c.Released && c.IsAbnormal));
        }

        public void Build(IEnumerable<Order> items, bool preview = false)
        {

            var allTests = GetTestwithoutConfidentials(items.SelectMany(c => c.Tests));

            var tests = allTests.Where(c => c.Test.Type == TestType.Test || c.Test.Type == TestType.Panel || c.Test.ResultType == ResultType.Report)
                .Where(c => !_toxicologyTypes.Contains(c.Test.ToxicologyType)).ToList();

            // Collects the parent test ids named by child tests, so profiles and groups that have
            // children here can be skipped below.
            var list = allTests.Where(c => c.ParentTestId.HasValue).Select(c => c.ParentTestId.Value).ToList();

            // For example, if some child has ParentTestId 12, a profile with TestId 12 is left
            // out. A group with TestId 15 that no test names as its parent is added as its own
            // row.
            var data = allTests.Where(c => c.Test.Type == TestType.Profile || c.Test.Type == TestType.Group).Where(c => !list.Contains(c.TestId)).ToList();
            tests.AddRange(data);

            //Not need to filter the only reviewed if preview
            _data = tests.Select(c => new StandardResultViewModel(c, preview)
            {
                PhysicianIdentifier = GetPhysicianIdentifier(c.OrderId, c.PhysicianId)
            }).ToList();

            _abnormal = new List<StandardResultViewModel>();

            // In preview mode every abnormal result counts. Otherwise a result must also be
            // released.
            _abnormal.AddRange(_data.Where(c => preview || c.Released).Where(c => c.IsAbnormal));
        }

        public IEnumerable<StandardResultViewModel> GetResults(int orderId)
        {
            return _data.Where(c => c.OrderId == orderId).ToList();
        }

        public IEnumerable<StandardResultViewModel> GetAbnormalResults(int orderId)
        {
            return _abnormal.Where(c => c.OrderId == orderId).ToList();
        }

        /// <summary>
        /// Yields each order id once, in first-seen order. It is re-evaluated on every access
        /// against the current _data.
        /// </summary>
        public IEnumerable<int> OrderIds => _data.GroupBy(c => c.OrderId).Select(c => c.Key);
    }
}
