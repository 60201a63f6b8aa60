using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using LIS.Forms.Main;
using LIS.Services.Setting;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Shared.Enums;
using Xunit;

namespace LIS.Tests
{
    /// <summary>Jobs 17 (autovalidation rules) and 34 (reports) from the main window (runs under Xvfb).</summary>
    public class RulesAndReportsTests : Desktop
    {
        [Fact]
        public void AutovalidationRules_SaveWithChangedIntervals_StoresTheSetting()
        {
            SignIn();
            ExpressMainForm main = MainWindow();

            Click(main, "OpenSecondaryView");
            AutovalidationRuleForm form = Opened<AutovalidationRuleForm>(main);
            Field<TextEdit>(form, "txtIntervalStandard").Text = "5";
            Field<TextEdit>(form, "txtDaysRangeMicrobiology").Text = "12";
            Field<CheckEdit>(form, "cbHoldCriticalToxicology").Checked = false;
            Field<SimpleButton>(form, "btnSave").PerformClick();
            Pump();

            AutovalidationRuleSetting saved = SettingsStore.LoadSetting<AutovalidationRuleSetting>();
            Assert.NotNull(saved);
            Assert.Equal(5, saved.IntervalStandard);
            Assert.Equal(12, saved.DaysRangeMicrobiology);
            Assert.False(saved.HoldCriticalToxicology);
            Assert.True(saved.HoldCriticalStandard);
            Assert.True(form.IsDisposed, "the form closes once the rules are saved");
        }

        [Fact]
        public void ReportRules_OpenedFromMenu_ListsTheStoredRulesThroughItsService()
        {
            SignIn();
            using (IUnitOfWork unitOfWork = Data())
            {
                var client = NewClient();
                unitOfWork.Insert(new ReportRule { Code = "RR-2", Name = "Weekly finals", Client = client, ReportType = ReportTypeEnum.CustomReport, Active = true });
                unitOfWork.Insert(new ReportRule { Code = "RR-1", Name = "Daily pending", Client = client, ReportType = ReportTypeEnum.CustomReport, Active = true });
                unitOfWork.Commit();
            }
            ExpressMainForm main = MainWindow();

            Click(main, "OpenSearchView");
            ReportRulesForm form = Opened<ReportRulesForm>(main);
            DevExpress.XtraGrid.GridControl grid = Field<DevExpress.XtraGrid.GridControl>(form, "rowsGrid");
            Pump(() => grid.DataSource is List<ReportRuleDTO> rows && rows.Count > 0);

            List<ReportRuleDTO> listed = Assert.IsType<List<ReportRuleDTO>>(grid.DataSource);
            Assert.Equal(new[] { "RR-1", "RR-2" }, listed.Select(rule => rule.Code));
            Assert.All(listed, rule => Assert.Equal("North Clinic", rule.ClientName));
        }
    }
}
