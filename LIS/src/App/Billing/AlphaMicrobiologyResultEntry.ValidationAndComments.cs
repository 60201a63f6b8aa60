/*
 * Validates microbiology results and collects the comments that user preferences require before
 * results can be saved. The preference flags decide which uncommented results block saving. Two
 * rules can add comments: critical results with no comments, and released results that were
 * changed. Dialogs for critical-result details and for report or internal comments write their
 * confirmed values back onto the result objects. A splash screen covers slow setup steps. It is
 * closed before any message or modal dialog appears, so nothing is hidden behind it.
 */
#region

using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult;

#endregion

namespace App.Billing;

internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
{
    #region private methods

    /// <summary>
    ///     Returns empty string, if no forcing comments is needed.
    ///     Otherwise using OR conditions with every prohibiting rule.
    ///     Providing resolution per each result.
    /// </summary>
    private string GetMissingCommentsMessage(MicrobiologyTestResult moduleRow)
    {
        // Messages accumulate. A newline goes before each later message only when text is already
        // present. So a critical result whose released value also changed yields two lines with no
        // leading blank line. An empty return means nothing is missing.
        var result = string.Empty;

        if (Preferences.AllowCriticalAdditionalInfo)
            if (moduleRow.IsUncommentedCritical)
                result += Resources.ForceCommentsOfCriticalResults;

        // The released-change and updated-additional-info checks both depend on
        // CommentCorrectedResults but are checked independently, so both messages can appear
        // together.
        if (Preferences.CommentCorrectedResults)
            if (moduleRow.IsUncommentedReleasedChanged)
                result += !string.IsNullOrEmpty(result)
                    ? Environment.NewLine + Resources.ForceCommentsOfReleasedResultChange
                    : Resources.ForceCommentsOfReleasedResultChange;

        if (Preferences.CommentCorrectedResults && moduleRow.IsUncommentedWithAdditionalInfo)
            result += !string.IsNullOrEmpty(result)
                ? Environment.NewLine + Resources.ForceCommentsOfResultWithUpdatedAddInfo
                : Resources.ForceCommentsOfResultWithUpdatedAddInfo;

        return result;
    }

    /// <summary>
    /// Returns false to reject the edit. Locked results are rejected before anything else is
    /// checked. An empty culture code mapping is accepted without calling the validation service.
    /// </summary>
    private bool ValidateResultComment(MicrobiologyTestResult resultForEdit, string newCultureCodeMapping)
    {
        if (resultForEdit.IsLocked)
            return false;

        if (string.IsNullOrEmpty(newCultureCodeMapping))
            return true;

        // The service validates the proposed mapping against a DTO copy mapped from the result,
        // not against the result object itself.
        var resultEntryValidationResult = MicrobiologyResultServices.Validate(
            LISMapper.Instance.Mapper.Map<MicrobiologyTestResult, ResultMicrobiologyAlphaEditableDTO>(resultForEdit),
            newCultureCodeMapping);

        if (!resultEntryValidationResult.HasErrors)
            return true;

        // Errors are handled in order. CommentsRequired and ConfirmationTestRequired continue the
        // loop once their dialog succeeds. A failed dialog, UnknownProfile or any unlisted error
        // type returns false at once. True is returned only if every error is resolved.
        foreach (var (errorType, error) in resultEntryValidationResult.Errors)
        {
            switch (errorType)
            {
                case ResultEntryValidationError.UnknownProfile:
                {
                    MessageDialogs.ShowMessage(error, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                    return false;
                }
                case ResultEntryValidationError.CommentsRequired:
                {
                    // When AllowCriticalAdditionalInfo is off, ConfirmCriticalInfo returns true
                    // without showing a dialog, so this error does not block.
                    if (!ConfirmCriticalInfo(resultForEdit)) return false;

                    break;
                }
                case ResultEntryValidationError.ConfirmationTestRequired:
                {
                    // Cancelling the comments dialog passes only when CommentCorrectedResults is
                    // off.
                    if (!EditInternalComments(resultForEdit)) return false;

                    break;
                }
                case ResultEntryValidationError.NoError:
                    break;
                default:
                {
                    MessageDialogs.ShowMessage(error, ReviewStage.Submitted,
                        MessageBoxButtons.OK, string.Empty, this);
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Applies the same rules as GetMissingCommentsMessage to a batch of results, but stops at the
    /// first rule any result breaks. The splash is closed before each message box. On success a new
    /// locked splash is left showing, and this method does not close it.
    /// </summary>
    private bool ValidateResults(List<MicrobiologyTestResult> enumerable)
    {
        SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(214240));

        if (Preferences.AllowCriticalAdditionalInfo)
            if (enumerable.Any(x => x.IsUncommentedCritical))
            {
                SplashHelper.CloseSplash(true);

                MessageDialogs.ShowMessage(Resources.ForceCommentsOfCriticalResults, ReviewStage.Submitted,
                    MessageBoxButtons.OK, string.Empty, this);
                return false;
            }

        SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(215719));
        if (Preferences.CommentCorrectedResults)
            if (enumerable.Any(x => x.IsUncommentedReleasedChanged))
            {
                SplashHelper.CloseSplash(true);

                MessageDialogs.ShowMessage(Resources.ForceCommentsOfReleasedResultChange, ReviewStage.Submitted,
                    MessageBoxButtons.OK, string.Empty, this);
                return false;
            }

        if (Preferences.CommentCorrectedResults)
            if (enumerable.Any(x => x.IsUncommentedWithAdditionalInfo))
            {
                SplashHelper.CloseSplash(true);

                MessageDialogs.ShowMessage(Resources.ForceCommentsOfResultWithUpdatedAddInfo, ReviewStage.Submitted,
                    MessageBoxButtons.OK, string.Empty, this);
                return false;
            }

        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342),
            ResourceStrings.GetString2(214371), false, false, ParentFormState.Locked);
        return true;
    }

    /// <summary>
    /// A splash covers construction of the dialog and is closed before it is shown modally. Cancel
    /// leaves the result untouched and returns false. Returns true immediately when the preference
    /// is off.
    /// </summary>
    private bool ConfirmCriticalInfo(MicrobiologyTestResult result)
    {
        if (!Preferences.AllowCriticalAdditionalInfo)
            return true;

        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
            ResourceStrings.GetString2(214390), false, false, ParentFormState.Locked);

        // The dialog edits a copy of the critical data, so nothing on the result changes unless
        // the user confirms.
        var viewModel = new ResultAdditionalInfoForm(new ResultAdditionalInfo
        {
            SpecimenIntegrity = result.CriticalResultData.SpecimenIntegrity,
            ConfirmationReason = result.CriticalResultData.ConfirmationReason,
            ProperlyLabeled = result.CriticalResultData.ProperlyLabeled,
            Comments = result.CriticalResultData.Comments
        });

        using (viewModel)
        {
            SplashHelper.CloseSplash(true);

            var dialogResult = WinFormsHelpers.ShowDialogTracked(viewModel, ParentForm);

            if (dialogResult == DialogResult.Cancel) return false;

            // On confirm, the critical data is replaced with a new DTO, and its comments also
            // overwrite the result's general Comments.
            result.CriticalResultData = new CriticalResultInfoDTO
            {
                SpecimenIntegrity = viewModel.Info.SpecimenIntegrity,
                ConfirmationReason = viewModel.Info.ConfirmationReason,
                ProperlyLabeled = viewModel.Info.ProperlyLabeled,
                Comments = viewModel.Info.Comments
            };

            result.Comments = result.CriticalResultData.Comments;
            return true;
        }
    }

    /// <summary>
    /// The dialog is preloaded with the result's current report and internal comments. On cancel,
    /// success depends on CommentCorrectedResults: with it on, cancelling fails validation.
    /// </summary>
    private bool EditInternalComments(MicrobiologyTestResult result)
    {
        using (var form = new CommentsDialog())
        {
            form.LoadComments(new UpdatedResultAdditionalInfo
            {
                InternalComments = result.UpdatedResultAdditionalInfo.InternalComments,
                ReportComments = result.UpdatedResultAdditionalInfo.ReportComments
            });

            // The original internal text is captured before the dialog so a change can be detected
            // afterwards.
            var originalInternalComments = result.UpdatedResultAdditionalInfo.InternalComments;
            var dialogResult = WinFormsHelpers.ShowDialogTracked(form, ParentForm);

            if (dialogResult == DialogResult.Cancel)
                return !Preferences.CommentCorrectedResults;

            var reportComments = form.Info.ReportComments;
            var internalComments = form.Info.InternalComments;

            result.AddReportComment(reportComments);

            // An internal comment is added to the order only when the text actually changed. If no
            // order matches OrderId, the null-conditional call skips it. A missing current user id
            // falls back to the type's default value.
            if (originalInternalComments != internalComments)
                orderItems.SingleOrDefault(x => x.Id == result.OrderId)
                    ?.AddInternalComment(internalComments, LocationType.Tab,
                        UserAuthenticator.CurrentUserId.GetValueOrDefault());

            // Stored so the next time this dialog opens for the result, it is preloaded with the
            // confirmed text.
            result.UpdatedResultAdditionalInfo = new UpdatedResultAdditionalInfoDTO
            {
                ReportComments = form.Info.ReportComments,
                InternalComments = form.Info.InternalComments
            };
            return true;
        }
    }

    /// <summary>
    /// Gathers one set of comments for many results. An empty input returns true with a null output
    /// and shows no dialog. Unlike EditInternalComments, the dialog starts without existing
    /// comments.
    /// </summary>
    private bool TryEditAdditionalComments(IEnumerable<MicrobiologyTestResult> results,
        out UpdatedResultAdditionalInfoDTO updatedAdditionalInfo)
    {
        var resultEntryDtos = results.ToList();

        if (!resultEntryDtos.Any())
        {
            updatedAdditionalInfo = null;
            return true;
        }

        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
            ResourceStrings.GetString2(215809), false, false, ParentFormState.Locked);

        using (var form = new CommentsDialog())
        {
            SplashHelper.CloseSplash(true);

            var dialogResult = WinFormsHelpers.ShowDialogTracked(form, ParentForm);

            if (dialogResult == DialogResult.Cancel)
            {
                // Cancelling still produces a non-null DTO with empty strings, so callers receive
                // empty comments rather than null.
                updatedAdditionalInfo = new UpdatedResultAdditionalInfoDTO
                {
                    ReportComments = string.Empty,
                    InternalComments = string.Empty
                };

                return !Preferences.CommentCorrectedResults;
            }

            updatedAdditionalInfo = new UpdatedResultAdditionalInfoDTO
            {
                ReportComments = form.Info.ReportComments,
                InternalComments = form.Info.InternalComments
            };

            return true;
        }
    }

    private string GetTestStatusText(TestStatus status)
    {
        // Each listed status resolves to a label through EnumHelper. Any status not listed uses
        // its own label.
        switch (status)
        {
            case TestStatus.New:
                return EnumHelper.ValueToString(TestStatus.New, true);
            case TestStatus.Pending:
                return EnumHelper.ValueToString(TestStatus.Pending, true);
            case TestStatus.InProgress:
                return EnumHelper.ValueToString(TestStatus.InProgress, true);
            case TestStatus.Canceled:
                return EnumHelper.ValueToString(TestStatus.Rejected, true);
            default:
                return EnumHelper.ValueToString(status, true);
        }
    }

    /// <summary>
    /// Only the first row returned by GetRows is considered. Nothing happens when there are no rows
    /// or the result has no critical data. The dialog's outcome is discarded because there is
    /// nothing to validate here.
    /// </summary>
    private void OnCriticalResultClicked(object sender, ItemClickEventArgs e)
    {
        var result = ResultData.GetRows<MicrobiologyTestResult>().FirstOrDefault();

        if (result == null || !result.HasCriticalData)
            return;

        _ = ConfirmCriticalInfo(result);
    }

    #endregion

    #region default method overrides

    /// <summary>
    /// Looks up the patient through the first row's order. The action stops quietly when there is
    /// no row, no matching order or no patient id.
    /// </summary>
    protected override void OpenCases(object sender, ItemClickEventArgs e)
    {
        var result = ResultData.GetRows<EditableResult>().FirstOrDefault();

        if (result == null)
            return;

        var patientId = OrderDataSource.SingleOrDefault(x => x.Id == result.OrderId)?.PatientId;

        if (patientId == null)
            return;

        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
            ResourceStrings.GetString2(212721), false, false, ParentFormState.Locked);

        // The history form is built for this patient and test over a 30-day window. The using
        // declaration disposes it when the method returns, after the modal dialog closes.
        using var viewModel = new ResultHistoryForm2(patientId.Value, result.TestId,
            TimeSpan.FromDays(30));

        SplashHelper.CloseSplash(true);

        WinFormsHelpers.ShowDialogTracked(viewModel, this);
    }

    /// <summary>
    /// ConfigureAwait(true) resumes on the captured context, keeping any continuation on the UI
    /// thread.
    /// </summary>
    private async Task<IEnumerable<int>> CollectPatientIdsAsync(IEnumerable<PatientOrder> orders)
    {
        return await UpdateResults(orders).ConfigureAwait(true);
    }

    /// <summary>
    /// Copies the comment panel text onto every selected row that has a result. Rows without a
    /// result are skipped. Cast requires every row to be a MicrobiologyTestResult, otherwise it
    /// throws.
    /// </summary>
    private void ApplyCommentsToSelection(object sender, EventArgs e)
    {
        foreach (var result in ResultData.GetRows<EditableResult>().ToList()
                     .Cast<MicrobiologyTestResult>().Where(x => x.HasResult))
            result.Comments = CommentPanel.CommentsText;
    }

    /// <summary>
    /// Details are refreshed from the new selection before the base handler runs.
    /// </summary>
    protected override void OnResultsSelectionChanged(object sender, SelectedRowsEventArgs e)
    {
        var results = ResultData.GetRows<MicrobiologyTestResult>().ToList();

        RefreshResultDetails(results);

        base.OnResultsSelectionChanged(sender, e);
    }

    #endregion
}
