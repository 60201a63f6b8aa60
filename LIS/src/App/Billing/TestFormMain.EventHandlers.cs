/*
 * Lets the test-details form edit a test's time range, reload its comments after a comment form
 * closes, and offer the billing rules tied to a set of panels. Each handler creates a service,
 * runs the service call on a worker thread with Task.Run, and shows a splash form around the slow
 * work, closing it before any dialog opens. SourceContext reads and writes the test's source ids
 * through its TestService, keyed by the owner form's RowLimit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using LIS.Properties;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common;

namespace App.Billing
{
  internal partial class TestDetailsForm
  {
    private sealed partial class SourceContext
    {
      internal List<int> LoadSourceIds()
      {
        // Returns only the ids of the test's sources, in the order the service gives them.
        return TestService.GetSources(Owner.RowLimit.Value).Select(x => x.Id).ToList();
      }

      /// <summary>
      /// Sends the current SourceIds for the owner's test; like LoadSourceIds, it reads
      /// RowLimit.Value, which throws InvalidOperationException when RowLimit is null.
      /// </summary>
      internal void SaveSources()
      {
        TestService.UpdateSources(Owner.RowLimit.Value, SourceIds);
      }
    }

    #region Events Handling

    /// <summary>
    /// Loads the test's schedule, shows it in a time-range editor, and saves it only when the user
    /// confirms with OK.
    /// </summary>
    private async void EditTimeRange()
    {
      var scheduleSync = new ScheduleSync { owner = this };

      // The guard runs before any splash is shown, so a null, zero or negative RowLimit returns
      // with nothing to close.
      if (!RowLimit.HasValue
        || RowLimit.Value <= 0)
      {
        return;
      }

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308223), false, false, ParentFormState.Unlocked);
      scheduleSync.TestService = providerService.Create<TestService>();

      // The service is disposed when this block exits, on the cancel path as well as after saving.
      using (scheduleSync.TestService)
      {
        TimeRangeDTO timeRange = await Task.Run(() => scheduleSync.GetSchedule());

        scheduleSync.schedule = new TimeRangeEditorForm(ToTimeRange(timeRange), ResourceStrings.GetString2(403653))
        {
          FormHelpSection = ErrorCode.Code141
        };

        using (scheduleSync.schedule)
        {
          // The splash is closed before the modal editor opens, so it does not stay up while the
          // user edits.
          SplashHelper.CloseSplash(true);

          // Any result but OK returns here; nothing is saved, and both using blocks dispose the
          // editor and the service.
          if (WinFormsHelpers.ShowDialogTracked(scheduleSync.schedule, this) != DialogResult.OK)
          {
            return;
          }

          SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(403684), false, false, ParentFormState.Unlocked);

          // Saving runs inside the editor's using block, so scheduleSync.schedule is not yet
          // disposed when SaveSchedule runs.
          await Task.Run(() => scheduleSync.SaveSchedule());

          SplashHelper.CloseSplash(true);
        }
      }
    }

    /// <summary>
    /// Handles the comment form closing by reloading the test's comments into filterBinding; with
    /// no RowLimit there is no test to reload, so it returns.
    /// </summary>
    private async void frmTestComment_FormClosed(object _, EventArgs e)
    {
      if (RowLimit is null)
      {
        return;
      }

      using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
      {
        TestCommentDTO comment = await Task.Run(() => service.GetTestComments(RowLimit.Value));

        // Old comments are cleared before the seven reloaded values are set; the result-report
        // comment is passed with both its formatted and plain-text versions.
        filterBinding.ClearComments();
        filterBinding.SetField(nameof(comment.SpecimenRequirements), comment.SpecimenRequirements);
        filterBinding.SetField(nameof(comment.Methodology), comment.Methodology);
        filterBinding.UpdateComment(nameof(comment.ResultReportComments), comment.ResultReportComments, comment.ResultReportPlainTextComments);
        filterBinding.SetField(nameof(comment.BillingComments), comment.BillingComments);
        filterBinding.SetField(nameof(comment.WorksheetComments), comment.WorksheetComments);
        filterBinding.SetField(nameof(comment.ClinicalSignificance), comment.ClinicalSignificance);
        filterBinding.SetField(nameof(comment.OrderEntryAlert), comment.OrderEntryAlert);

        // The badge is refreshed last, after every comment field holds its reloaded text.
        filterBinding.RefreshBadge();
      }
    }

    /// <summary>
    /// Collects the distinct billing rule ids for the given panels and, only when there are any,
    /// asks a yes/no question before opening the billing rule form.
    /// </summary>
    private async Task ShowPanelBillingRulesAsync(IEnumerable<int> panelIds)
    {
      var loader = new PanelBillingRuleLoader { PanelIds = panelIds };

      SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(403910), false, false, ParentFormState.Unlocked);
      loader.BillingRuleServices = providerService.Create<PanelBillingRuleServices>();

      using (loader.BillingRuleServices)
      {
        loader.BillingRuleIds = await Task.Run(() => loader.GetDistinctRuleIds());

        // The splash is closed whatever was found, so with no rule ids the method ends with no
        // dialog shown.
        SplashHelper.CloseSplash(true);

        var doNotShowAgain = false;
        if (loader.BillingRuleIds.Any())
        {
          if (MessageDialogs.ShowMessage(
            Resources.TestFormAlertPanelBillingRule,
            null,
            ref doNotShowAgain,
            ReviewStage.Approved,
            MessageBoxButtons.YesNo,
            string.Concat(Resources.LISCaption, ResourceStrings.GetString2(6227), Resources.CaptionAlert),
            this,
            null,
            null,
            "",
            "",
            ResourceStrings.GetString2(308173),
            ResourceStrings.GetString2(98680),
            SwitchState.Off) == DialogResult.Yes)
          {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(256802), false, false, ParentFormState.Unlocked);

            // The form's filter keeps rules whose PanelId appears in loader.BillingRuleIds.
            using (var billingRuleForm = new BillingGridSortBehavior((PanelBillingRule x) => loader.BillingRuleIds.Contains(x.PanelId.Value)))
            {
              // The splash covers only the form's construction and is closed before the dialog is
              // shown.
              SplashHelper.CloseSplash(true);
              WinFormsHelpers.ShowDialogTracked(billingRuleForm, this);
            }
          }
        }
      }
    }

    #endregion Events Handling
  }
}
