using System.Collections.Generic;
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
    }
}
