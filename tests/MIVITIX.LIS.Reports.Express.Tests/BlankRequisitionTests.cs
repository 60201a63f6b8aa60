using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using MIVITIX.LIS.Reports.Express.ViewModels.BlankRequisition;
using Xunit;

namespace MIVITIX.LIS.Reports.Express.Tests
{
    public class BlankRequisitionTests
    {
        private static List<M2MBlankRequisitionSettingTest> Settings(int count)
        {
            var setting = new BlankRequisitionSetting { Client = new Client { Name = "North Clinic", Code = "C-12" } };
            return Enumerable.Range(1, count).Select(i => new M2MBlankRequisitionSettingTest
            {
                BlankRequisitionSetting = setting,
                Order = i,
                Test = new Test { Id = i, ShortName = "T" + i, Code = "K" + i, Type = TestType.Test },
            }).ToList();
        }

        private static BlankTestRequisitionSettingReportBuilder Build(int count)
        {
            var builder = new BlankTestRequisitionSettingReportBuilder(ReportTypeEnum.BlankTestRequisitionsLabel, ReportFormat.Pdf);
            builder.ConfigureFor(Settings(count), null);
            builder.Build();
            return builder;
        }

        [Fact]
        public void RequisitionLabelExportsTheClientAndItsTests()
        {
            using (var builder = Build(3))
            {
                var pdf = System.Text.Encoding.ASCII.GetString(builder.ExportToPdf());

                Assert.Contains("North Clinic", pdf);
                Assert.Contains("C-12", pdf);
                Assert.Contains("(T1)", pdf);
                Assert.Contains("(K3)", pdf);
            }
        }

        [Theory]
        [InlineData(4, new[] { 1, 2, 26, 27 })]
        [InlineData(7, new[] { 1, 2, 3, 26, 27, 28, 51 })]
        public void TestsAreNumberedDownThreeColumnsOfTwentyFive(int count, int[] orders)
        {
            using (var builder = Build(count))
            {
                var line = ((IList)builder.Report.DataSource).Cast<BlankRequisitionLinesViewModel>().Single();

                Assert.Equal(orders, line.Tests.Select(t => t.Order));
            }
        }

        [Fact]
        public void ARequisitionKeepsAtMostSeventyFiveTests()
        {
            using (var builder = Build(80))
            {
                var line = ((IList)builder.Report.DataSource).Cast<BlankRequisitionLinesViewModel>().Single();

                Assert.Equal(75, line.Tests.Count());
                Assert.Equal("T75", line.Tests.Last().Test);
            }
        }

        [Fact]
        public void APanelWhoseLinesPassSeventyFiveIsLeftOutWhole()
        {
            var settings = Settings(74);
            var panel = new Test
            {
                Id = 100, ShortName = "LIPID", Code = "KP", Type = TestType.PROFILE,
                Children = new List<M2MTestTest> { new M2MTestTest { OrdinalNumber = 1, Child = new Test { Id = 101, ShortName = "HDL", Type = TestType.Test } } },
            };
            settings.Add(new M2MBlankRequisitionSettingTest { BlankRequisitionSetting = settings[0].BlankRequisitionSetting, Order = 75, ShowChildren = "Yes", Test = panel });
            using (var builder = new BlankTestRequisitionSettingReportBuilder(ReportTypeEnum.BlankTestRequisitionsLabel, ReportFormat.Pdf))
            {
                builder.ConfigureFor(settings, null);
                builder.Build();
                var line = ((IList)builder.Report.DataSource).Cast<BlankRequisitionLinesViewModel>().Single();

                Assert.Equal(74, line.Tests.Count());
                Assert.Equal("T74", line.Tests.Last().Test);
            }
        }
    }
}
