using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using Xunit;

namespace MIVITIX.LIS.Reports.Express.Tests
{
    public class LocatorTests
    {
        // 028's ReportManager.GetBuilderExpress<T> hands 010's report jobs to this locator unchanged.
        [Fact]
        public void TheLocatorPicksTheBuilderByReportTypeAndTheTypeOfTheBoundObjects()
        {
            var locator = new ReportBuilderExpressLocator();

            Assert.IsType<OrderLogByTestBuilder>(locator.Resolve<M2MOrderTest>(ReportTypeEnum.OrderLogReport, ReportFormat.Pdf));
            Assert.IsType<OrderLogReportBuilder>(locator.Resolve<int>(ReportTypeEnum.OrderLogReport, ReportFormat.Pdf));
            Assert.IsType<OrderLogBuilder>(locator.Resolve<Order>(ReportTypeEnum.OrderLogReport, ReportFormat.Pdf));
            Assert.IsType<StatementPatientReportBuilder>(locator.Resolve<object>(ReportTypeEnum.StateOfAccountPatient, ReportFormat.Pdf));
            Assert.IsType<ReportBuilderExpress<Order>>(locator.Resolve<Order>(ReportTypeEnum.LaboratoryResultsVersionOne, ReportFormat.Pdf));
        }
    }
}
