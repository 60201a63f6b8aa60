using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using LIS.Forms.Main;
using LIS.Services.Hangfires;
using LIS.Services.Setting;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Messaging.Enums;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using MIVITIX.LIS.System.Core.Profiles;
using MIVITIX.LIS.System.Core.Profiles.Sql;
using MIVITIX.LIS.System.Server.Services;
using Rebus.Transport.Msmq;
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
        public void AutovalidationRules_StandardJob_ScheduledOnStartupCheckersClientRunsOnItsJobServerAndIsRemoved()
        {
            SignIn();
            // The profile a sign-in selects, naming the Hangfire connection (the test database); StartupChecker sets up
            // the client and the job server from it.
            typeof(ProfileService).GetField("_profile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ProfileService.Instance,
                new Profile { SqlConfiguration = new ProfileSqlConfiguration { Connections = new[] { new SqlConnection { Name = "Hangfire", ConnectionString = ConnectionString } } } });
            string queue = MsmqQueues.GetQueueDirectory("autovalidation_input");
            if (Directory.Exists(queue))
                Directory.Delete(queue, true);
            try
            {
                typeof(StartupChecker).GetMethod("InitializeHangfire", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Pump(() => HangfireBackgroundService.Server != null, 20000);
                HangfireScheduleClient client = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();

                // The screen stores the rules, then stops on the job's name: a hidden format that reads empty (null).
                ExpressMainForm main = MainWindow();
                Click(main, "OpenSecondaryView");
                AutovalidationRuleForm form = Opened<AutovalidationRuleForm>(main);
                Field<RadioGroup>(form, "rgEnableStandard").SelectedIndex = 0;
                Assert.Throws<ArgumentNullException>(() => Field<SimpleButton>(form, "btnSave").PerformClick());
                Assert.True(SettingsStore.LoadSetting<AutovalidationRuleSetting>().EnabledStandard);

                // What the save goes on to do for the enabled standard rule, and then for it disabled, under a name of the test's.
                var autoValidationJob = new AutovalidationJob();
                client.AddOrUpdate("autovalidation-standard", () => autoValidationJob.Execute(AutovalidationType.Standard), CronExpression.Minutely(5), TimeZoneInfo.Utc, JobPriority.None);
                Assert.True(client.Exists("autovalidation-standard"));
                new Hangfire.RecurringJobManager(Hangfire.JobStorage.Current).Trigger("autovalidation-standard");
                Pump(() => Directory.Exists(queue) && Directory.EnumerateFiles(queue).Any(), 30000);
                Assert.Single(Directory.EnumerateFiles(queue));

                Assert.True(client.RemoveIfExists("autovalidation-standard"));
                Assert.False(client.Exists("autovalidation-standard"));
            }
            finally
            {
                HangfireBackgroundService.Server?.Dispose();
                HangfireBackgroundService.Server = null;
                // Every registration goes (Clear<T> keeps the type registered, with no client behind it).
                MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Clear();
                ProfileService.Instance.ReleaseProfile();
            }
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
