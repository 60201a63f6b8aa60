using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using LIS.Enums;
using LIS.Services.Hangfires;
using MIVITIX.Core.BusinessLogic.Services.Rules;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        /// <summary>
        /// The print (preview) button applies to the transmission report types that
        /// PreviewTransmission can preview; any other type leaves it disabled.
        /// </summary>
        private void UpdateConfigureButton(ReportTypeEnum reportType)
        {
            configureButton.Enabled = reportType == (ReportTypeEnum)105
                || reportType == (ReportTypeEnum)106
                || reportType == (ReportTypeEnum)107
                || reportType == (ReportTypeEnum)108
                || reportType == (ReportTypeEnum)137;
        }

        /// <summary>
        /// Follows the report type chosen in the editor: the preview button is offered only for
        /// the types it can preview.
        /// </summary>
        private void RefreshTypeDependentControls()
        {
            ReportTypeEnum? reportType = (reportTypeCombo.SelectedItem as ImageComboBoxItem)?.Value as ReportTypeEnum?;
            UpdateConfigureButton(reportType ?? ReportTypeEnum.None);
        }

        /// <summary>
        /// Lets the user set the rule's schedule, stores it on the rule and registers the rule's
        /// recurring job (one job per rule, named as TryScheduleRuleJob names it). The job runs
        /// only inside the schedule's start and end dates in UTC. Without a Hangfire client the
        /// schedule is stored and no job is registered.
        /// </summary>
        private void ConfigureSchedule(ReportRuleDTO reportRule)
        {
            using (var editor = new RecurrenceEditor(reportRule.Scheduler?.Id, null, null, false, TaskSchedulerType.Default))
            {
                if (WinFormsHelpers.ShowDialogTracked(editor, this) != DialogResult.OK)
                {
                    return;
                }

                using (ReportRuleService service = providerService.Create<ReportRuleService>())
                {
                    service.UpdateSchedule(reportRule.Id, editor.Scheduler.Id);
                }

                var scheduleClient = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();
                if (scheduleClient is null)
                {
                    return;
                }

                var context = new ReportRuleScheduleContext
                {
                    ReportRule = reportRule,
                    Job = new ReportRuleJob(),
                    JobId = string.Format(ResourceStrings.GetString2(15512), typeof(ReportRuleJob).Name, reportRule.Id),
                    FromDate = editor.Scheduler.StartDate.ToUniversalTime(),
                    ToDate = (editor.Scheduler.EndDate ?? DateTime.MaxValue).ToUniversalTime()
                };
                string jobId = context.JobId;
                int reportRuleId = context.ReportRule.Id;
                DateTime fromDate = context.FromDate;
                DateTime toDate = context.ToDate;
                ReportRuleJob job = context.Job;
                scheduleClient.AddOrUpdate(jobId, () => job.Execute(jobId, reportRuleId, fromDate, toDate), editor.Scheduler.ToCronExpression(), TimeZoneInfo.Utc, JobPriority.BelowNormal);
            }
        }
    }
}
