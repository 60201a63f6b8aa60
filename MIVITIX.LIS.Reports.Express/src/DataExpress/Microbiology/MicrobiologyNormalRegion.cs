using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Microbiology
{
    /// <summary>
    /// The microbiology section of a laboratory result (written from its callers: LaboratoryResultManager,
    /// MicrobiologyResultManager, LaboratoryResultReport, LaboratoryResultBuilder3): one row per microbiology test that
    /// is not confidential for the patient's client, as StandardResultRegion does for the standard tests.
    /// </summary>
    public class MicrobiologyNormalRegion : RegionBase
    {
        private List<MicrobiologyNormalResultViewModel> _data = new List<MicrobiologyNormalResultViewModel>();

        public MicrobiologyNormalRegion(IEnumerable<ClientConfidentialTestDTO> confidentialTests) : base(confidentialTests)
        {
        }

        public void Build(IEnumerable<Order> items, bool preview = false) => Build(items.SelectMany(c => c.Tests), preview);

        /// <summary>Order configurations preview their orders; test configurations of the microbiology category
        /// preview only those tests; otherwise every microbiology test of the orders.</summary>
        public void Build(IEnumerable<Order> items, ICollection<IPreviewResultConfig> previewConfig)
        {
            var orderIds = previewConfig.OfType<OrderPreviewResultConfig>().Select(c => c.OrderId).ToList();
            if (orderIds.Any())
            {
                Build(items.Where(c => orderIds.Contains(c.Id)), true);
                return;
            }
            var tests = previewConfig.OfType<TestPreviewResultConfig>().ToList();
            if (tests.Any())
            {
                var testIds = tests.Where(c => c.Category == ReportCategory.Microbiology).Select(c => c.TestId).ToList();
                Build(items.SelectMany(c => c.Tests).Where(c => testIds.Contains(c.Id)), true);
                return;
            }
            Build(items);
        }

        public void Build(IEnumerable<M2MOrderTest> tests) => Build(tests, false);

        private void Build(IEnumerable<M2MOrderTest> tests, bool preview)
        {
            _data = GetTestwithoutConfidentials(tests)
                .Where(c => c.Test.Type == TestType.Microbiology)
                .Select(c => new MicrobiologyNormalResultViewModel(c, preview))
                .ToList();
        }

        public IEnumerable<MicrobiologyNormalResultViewModel> GetResults(int orderId) => _data.Where(c => c.OrderId == orderId).ToList();

        public IEnumerable<int> OrderIds => _data.Select(c => c.OrderId).Distinct();
    }
}
