using System;
using MIVITIX.Core.DataTransferObjects.Reports.Statistics;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using MIVITIX.LIS.Reports.Express.Extensions;
using Xunit;

namespace MIVITIX.LIS.Reports.Express.Tests
{
    public class StatisticsTests
    {
        private static StatisticalOrderDTO NewOrder(string code, DateTime date, string test, string result) => new StatisticalOrderDTO
        {
            OrderCode = code,
            OrderDate = date,
            Results = new[] { new StatisticalResultDTO { TestCode = test, TestName = test + " panel", Result = result } },
        };

        [Fact]
        public void OrderStatisticsExportEachOrderWithItsResultsBetweenTheFirstAndLastOrderDate()
        {
            var first = new DateTime(2024, 3, 4, 9, 0, 0, DateTimeKind.Utc);
            var last = new DateTime(2024, 3, 9, 9, 0, 0, DateTimeKind.Utc);
            using (var builder = new OrderStatisticReportBuilder(ReportTypeEnum.OrderStatistic, ReportFormat.Pdf))
            {
                builder.ConfigureFor(new[] { NewOrder("ORD-2", last, "GLU", "104"), NewOrder("ORD-1", first, "HGB", "13.9") }, null);
                builder.Build();
                var pdf = System.Text.Encoding.ASCII.GetString(builder.ExportToPdf());

                Assert.Contains("ORD-1", pdf);
                Assert.Contains("(GLU panel)", pdf);
                Assert.Contains("(13.9)", pdf);
                Assert.Equal(first.ToShortDate(), builder.Report.Parameters["FromDate"].Value);
                Assert.Equal(last.ToShortDate(), builder.Report.Parameters["ToDate"].Value);
            }
        }
    }
}
