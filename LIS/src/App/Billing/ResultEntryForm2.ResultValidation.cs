/*
 * These methods decide whether standard result rows may be saved, using user preferences, lock and
 * active flags, service-side validation and confirmation dialogs. FilterValidResults screens a
 * whole batch and CanUpdateResult screens a single row. Both map the row to a
 * ResultStandardEditableDTO and pass it to ResultStandardServices.Validate with settings from
 * CreateResultSettings. CanUpdateResult calls ConfirmCriticalResult for over-range or
 * multiple-result errors, and that method writes the entered critical details and comment back
 * onto the row. ConfirmUpdate runs the last checks while a splash form is open, and closes the
 * splash before it shows any dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using AutoMapper;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using LIS.Automapper;

namespace App.Billing;

internal partial class ResultEntryForm2 : ResultEntryForm3
   {
    /// <summary>
    /// The uncommented-critical check is tested first and only when AllowCriticalAdditionalInfo is
    /// on. If it does not block, the unreportable flag decides, but only when
    /// CheckUnreportableResults is on. With both preferences off this returns false.
    /// </summary>
    private bool HasBlockingIssue(ResultStandardItem result)
    {
      if (Preferences.AllowCriticalAdditionalInfo && result.IsUncommentedCritical)
        return true;

      if (Preferences.CheckUnreportableResults)
        return result.IsUnreportableResult;

      return false;
    }

    /// <summary>
    /// Builds text for the same two conditions that HasBlockingIssue tests. A newline is added only
    /// between the two messages. For example, with both conditions true the result is the
    /// critical-comment resource, a newline, then the row's unreportable message. With neither true
    /// it stays empty.
    /// </summary>
    private string BuildWarningText(ResultStandardItem result)
    {
      var critialOrUnreportableInfo = string.Empty;

      if (Preferences.AllowCriticalAdditionalInfo)
      {
        if (result.IsUncommentedCritical)
          critialOrUnreportableInfo += LIS.Properties.Resources.ForceCommentsOfCriticalResults; 
      }

      if (Preferences.CheckUnreportableResults && result.IsUnreportableResult)
        critialOrUnreportableInfo += string.IsNullOrEmpty(critialOrUnreportableInfo) ?
          result.UnreportableResultMessage :
          Environment.NewLine + result.UnreportableResultMessage;

      return critialOrUnreportableInfo;
    }
    
    /// <summary>
    /// Batch-level checks run in this order: lock, uncommented critical, confirmation for other
    /// runs, then per-row validation. Any of the first three can reject the whole batch before any
    /// row is validated.
    /// </summary>
    private IEnumerable<ResultStandardItem> FilterValidResults(IReadOnlyCollection<ResultStandardItem> results)
    {
      // A single locked run blocks the entire batch, and no message is shown for it.
      if (results.Any(r => r.IsLocked))
        return Enumerable.Empty<ResultStandardItem>();

      // The user is told why, and no row is kept until every critical result has a comment.
      if (results.Any(r => r.IsUncommentedCritical))
      {
        MessageDialogs.ShowMessage(LIS.Properties.Resources.ForceCommentsOfCriticalResults, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
        return Enumerable.Empty<ResultStandardItem>();
      }
      
      if (results.Any(HasOtherRun))
      {
        // The confirmation is asked once for the whole batch, not once per row that has another
        // run.
        if (MessageDialogs.ShowMessage(() => LIS.Properties.Resources.InterfaceResultUpdateRunConfirmationQuestion, ReviewStage.Rejected, MessageBoxButtons.YesNo, string.Empty, this) != DialogResult.Yes)
          return Enumerable.Empty<ResultStandardItem>();
      }
      
      List<ResultStandardItem> toUpdate = new();
      Dictionary<int, ResultEntryValidationResult> invalidResults = new();
      foreach (var result in results)
      {
        ResultEntryValidationResult validationResult = ResultStandardServices.Validate(
          LISMapper.Instance.Mapper.Map<ResultStandardItem, ResultStandardEditableDTO>(result),
          result.Result,
          this.CreateResultSettings());
        
        // Errors are tuples of error kind and message. A row with any DependsOnOtherResult error
        // is kept even if it also has other errors. For example, {GreaterThanAllowed,
        // DependsOnOtherResult} goes to toUpdate, while {GreaterThanAllowed} alone goes to
        // invalidResults.
        if (validationResult.HasErrors && validationResult.Errors.All(error => error.Item1 != ResultEntryValidationResult.ResultEntryValidationError.DependsOnOtherResult)) // If it does not depend on other result(s)
          invalidResults[result.Id] = validationResult;
        else
          toUpdate.Add(result);
      }

      if (!invalidResults.Any())
        return toUpdate;

      // Invalid rows are left out of the returned list, and each of their errors is reported in
      // turn. An unrecognised error kind shows a generic message and empties the entire result,
      // even the rows already accepted.
      foreach (var invalidResult in invalidResults)
      {
        // Keys come from this same collection, so a match is found. If Ids repeat, the dictionary
        // holds only the last validation for that Id.
        var result = results.FirstOrDefault(r => r.Id == invalidResult.Key);
        var description = $"S.{result.OrderCode} R.{result.RunNumber} {result.Test.Code}";
        foreach (var validationError in invalidResult.Value.Errors)
        {
          switch (validationError.Item1)
          {
            case ResultEntryValidationResult.ResultEntryValidationError.LowerThanAllowed:
              MessageDialogs.ShowMessage(validationError.Item2, ReviewStage.Submitted, MessageBoxButtons.OK, description, this);
              break;
            case ResultEntryValidationResult.ResultEntryValidationError.GreaterThanAllowed:
            case ResultEntryValidationResult.ResultEntryValidationError.MultipleResults:
              MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultDiscardedDueToInconsistency, ReviewStage.Submitted, MessageBoxButtons.OK, description, this);
              break;
            default:
              MessageDialogs.ShowMessage(LIS.Properties.Resources.ErrorOccurred, ReviewStage.Submitted, MessageBoxButtons.OK, description, this);
              return Enumerable.Empty<ResultStandardItem>();
          }
        }
      }

      // This may be empty when every row failed validation with known error kinds.
      return toUpdate;
    }

    /// <summary>
    /// Unlike the batch path, an inactive row is rejected here too, and no message is shown for a
    /// lock or inactive row. Errors are handled in order. The first LowerThanAllowed or unknown
    /// error stops with false, while over-range and multiple-result errors only need the user to
    /// confirm critical data.
    /// </summary>
    private bool CanUpdateResult(ResultStandardItem result)
    {
      if (result.IsLocked || !result.Active)
        return false;
      
      if (HasOtherRun(result))
        if (MessageDialogs.ShowMessage(() => LIS.Properties.Resources.InterfaceResultUpdateRunConfirmationQuestion, ReviewStage.Rejected, MessageBoxButtons.YesNo, string.Empty, this) != DialogResult.Yes)
          return false;
      
      ResultEntryValidationResult validationResult = ResultStandardServices.Validate(
        LISMapper.Instance.Mapper.Map<ResultStandardItem, ResultStandardEditableDTO>(result),
        result.Result,
        this.CreateResultSettings());
      
      if (!validationResult.HasErrors)
        return true;

      foreach (var validationError in validationResult.Errors)
      {
        switch (validationError.Item1)
        {
          case ResultEntryValidationResult.ResultEntryValidationError.LowerThanAllowed:
            MessageDialogs.ShowMessage(validationError.Item2, ReviewStage.Submitted, MessageBoxButtons.OK, $"S.{result.OrderCode} R.{result.RunNumber} {result.Test.Code}", this);
            return false;
          case ResultEntryValidationResult.ResultEntryValidationError.GreaterThanAllowed:
          case ResultEntryValidationResult.ResultEntryValidationError.MultipleResults:
            if (!this.ConfirmCriticalResult(result))
              return false;
            break;
          // Skipping this error lets the row pass if it has no other blocking error.
          case ResultEntryValidationResult.ResultEntryValidationError.DependsOnOtherResult:
            // In this case the next validation will begin
            break;
          default:
            MessageDialogs.ShowMessage(LIS.Properties.Resources.ErrorOccurred, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
            return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Expects a splash form to be showing, because it updates the splash text before each check.
    /// The splash is closed before any dialog. After the user accepts the delta alert it is
    /// reopened, so the caller's later work still runs under a splash. Note that this tests
    /// HasCriticalData, while the batch filter tests IsUncommentedCritical.
    /// </summary>
    private bool ConfirmUpdate(List<ResultStandardItem> results)
    {

      SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, LIS.Properties.Resources.ReadingResultsArchive);

      if (Preferences.AllowCriticalAdditionalInfo && results.Any(r => r.HasCriticalData))
      {
        SplashHelper.CloseSplash(true);
        MessageDialogs.ShowMessage(LIS.Properties.Resources.ForceCommentsOfCriticalResults, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
        return false;
      }

      SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, LIS.Properties.Resources.CheckingDeltaChecks);
      if (Preferences.CheckDeltaChecks && results.Any(r => r.HasDelta))
      {
        SplashHelper.CloseSplash(true);
        if (MessageDialogs.ShowMessage(LIS.Properties.Resources.DeltaFlagAlert, string.Empty, string.Empty, LIS.Properties.Resources.OK_, ReviewStage.Approved, MessageBoxButtons.OKCancel, string.Empty, this, SwitchState.Off) == DialogResult.Cancel)
          return false;
        SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.SharingResults, LIS.Properties.Resources.PleaseWait, false, false, ParentFormState.Locked);
      }

      return true;
    }

    /// <summary>
    /// Returns true with no dialog when critical details are not collected. Otherwise the form
    /// starts with the row's current critical data, and on confirmation replaces CriticalResultData
    /// with a new DTO holding the edited values. It also adds the entered comments to the row.
    /// </summary>
    private bool ConfirmCriticalResult(ResultStandardItem result)
    {
      if (!Preferences.AllowCriticalAdditionalInfo)
        return true;

      // The splash covers the time taken to build the details form. It is closed inside the try
      // block before the modal dialog opens.
      SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.ReadingResultsArchive, LIS.Properties.Resources.PleaseWait, false, false, ParentFormState.Locked);

      var data = new ResultAdditionalInfoForm(new ResultAdditionalInfo
      {
        SpecimenIntegrity = result.CriticalResultData.SpecimenIntegrity, 
        ConfirmationReason = result.CriticalResultData.ConfirmationReason,
        
        ProperlyLabeled = result.CriticalResultData.ProperlyLabeled,
        Comments = result.CriticalResultData.Comments,
      });

      // The finally block disposes the form on both the cancel and the confirm paths.
      try
      {
        SplashHelper.CloseSplash(true);
        
        if (WinFormsHelpers.ShowDialogTracked(data, this) == DialogResult.Cancel)
          return false;

        result.CriticalResultData = new CriticalResultInfoDTO 
        { 
          SpecimenIntegrity = data.Info.SpecimenIntegrity, 
          ConfirmationReason = data.Info.ConfirmationReason, 
          ProperlyLabeled = data.Info.ProperlyLabeled,
          Comments = data.Info.Comments
        };
        
        result.AddComment(result.CriticalResultData.Comments);
        return true;
      }
      finally
      {
        if (data != null)
          ((IDisposable)data).Dispose();
      }
    }
  }
