using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using MIVITIX.LIS.Reports.Local.Builders;
using Xunit;

namespace MIVITIX.LIS.Reports.Tests
{
    public class ReportManagerTests
    {
        // 010's report screens ask ReportManager.Default for a builder by report type and row type, then configure,
        // build and export it.
        [Fact]
        public void TheBuilderChosenForTheOrderLogExportsItsOrdersAsPdf()
        {
            using (var builder = ReportManager.Default.GetBuilderExpress<Order>(ReportTypeEnum.OrderLogReport, ReportFormat.Pdf))
            {
                Assert.IsType<OrderLogBuilder>(builder);
                var order = new Order
                {
                    Id = 5, CodeValue = "ORD-0005", PatientFirstName = "Luis", PatientLastName = "Soto",
                    Patient = new Patient { Code = "P-5" },
                    Tests = new List<M2MOrderTest> { new M2MOrderTest { TestId = 9, Test = new Test { Id = 9, ShortName = "TSH" } } },
                };
                builder.ConfigureFor(new[] { order }, null);
                builder.Build();
                var pdf = System.Text.Encoding.ASCII.GetString(builder.ExportToPdf());

                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("ORD-0005", pdf);
                Assert.Contains("TSH", pdf);
            }
        }

        // The local builders (036) are chosen by report type, and for the laboratory results by the type of the rows.
        [Fact]
        public void TheLocalBuilderIsChosenByReportTypeAndRowType()
        {
            var manager = ReportManager.Default;

            Assert.IsType<LaboratoryResultsReportBuilder>(manager.GetBuilder<Order>(null, ReportTypeEnum.LaboratoryResult, ReportFormat.Pdf, null, null));
            Assert.IsType<LaboratoryResultsByTestPreview2>(manager.GetBuilder<ToxicologyByTestViewModel>(null, ReportTypeEnum.LaboratoryResultByTest, ReportFormat.Pdf, null, null));
        }
    }
}
