using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Extended test sheet: one row per test. The rows handed to ConfigureFor are the report's data source as given.
    /// </summary>
    public class TestExtendedReportBuilder : ReportBuilder<Test>
    {
        public TestExtendedReportBuilder(IReportProxy report, ReportFormat format)
            : base(report, ReportTypeEnum.TestExtended, format)
        {
        }
    }
}
