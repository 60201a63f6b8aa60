using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace MIVITIX.LIS.Reports.Core.Tests
{
    public class ReportParamsTests
    {
        [Fact]
        public void SettingsReadByKeyWithTheDefaultLaboratoryResultUnderItsParameterName()
        {
            var settings = new ReportParams(new Dictionary<string, object>
            {
                { ParameterNames.DefaultLaboratoryResult, "Primary.LaboratoryResults" },
                { "allowInconclusive", "false" },
            });

            Assert.Equal("Primary.LaboratoryResults", settings.GetLaboratoryResultDefault());
            Assert.Equal("false", settings.GetValue("allowInconclusive"));
            // An absent setting reads null, so callers fall back to their defaults.
            Assert.Null(settings.GetValue(ReportParams.ESP001Urine));
        }

        [Fact]
        public void DefaultLaboratoryResultReadsAsTheReportTypeItNamesAndOtherwiseAsLaboratoryResult()
        {
            // 003's result builders choose their layout by this type (LaboratoryResults versus LaboratoryResult).
            var named = new ReportParams(new Dictionary<string, object> { { ParameterNames.DefaultLaboratoryResult, "LaboratoryResults" } });
            var unnamed = new ReportParams(new Dictionary<string, object> { { ParameterNames.DefaultLaboratoryResult, "Primary.LaboratoryResults" } });

            Assert.Equal(ReportTypeEnum.LaboratoryResults, named.GetLaboratoryResultDefaultType());
            Assert.Equal(ReportTypeEnum.LaboratoryResult, unnamed.GetLaboratoryResultDefaultType());
            Assert.Equal(ReportTypeEnum.LaboratoryResult, new ReportParams(new Dictionary<string, object>()).GetLaboratoryResultDefaultType());
        }
    }
}
