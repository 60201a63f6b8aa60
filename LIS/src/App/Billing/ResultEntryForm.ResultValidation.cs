/*
 * Sets which entry editors are active for the selected result rows and decides whether entered
 * results and batches may be committed. ApplyResultState reads the selection and the cached
 * TestResults to enable the comment panel, comment group and exactly one entry editor, and sets
 * the shared currentState field. ValidateEnteredResult maps a row to a DTO, runs the standard
 * result validation, and turns each error into a user step: a warning, the critical-info form or
 * the comment editor. Declining any step rejects the value. ConfirmCommentRequirements checks a
 * whole batch against the comment and delta-check rules in Preferences, updating splash text as it
 * goes. The per-row helpers ValidateCommentRules and BuildCommentRequirementText apply the same
 * comment rules to one row.
 */
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        /// <summary>
        /// The first row sets the result type and test code. With an empty list the type falls back
        /// to Transcribed and every selection flag stays false, so the comment panel and group are
        /// disabled.
        /// </summary>
        private void ApplyResultState(List<TestResultItem> results)
        {
            int? Code = null;
            // True only for a single unlocked row that already has a result. Only this case loads
            // the row's existing comments.
            var oneParaticularResults = results.Any(item => item.IsLocked) == false &&
                results.Count == 1 && results.First().HasResult;

            var cnsResult = results.FirstOrDefault();
            Code = cnsResult?.TestId;

            var resultType = cnsResult?.ResultType ?? ResultType.Transcribed;

            // A segmented selection is several unlocked rows that all share the first row's test,
            // such as three rows with TestId 12. Code.HasValue guards the .Value reads inside All.
            bool isSegmentedAndAllSelected =
                results.Any(item => item.IsLocked) == false &&
                results.Count > 1 &&
                Code.HasValue &&
                results.All(item => item.TestId == Code.Value) == true;

            // cnsResult cannot be null while this flag is still true, because Count > 1 was
            // required. Information tests never enable the comment group.
            isSegmentedAndAllSelected = isSegmentedAndAllSelected && cnsResult.Type != TestType.Information;

            // This is evaluated before the segmented override below. A multi-row selection
            // therefore gets empty comment text even though the panel is then enabled.
            string comments = oneParaticularResults ?
                results.FirstOrDefault()?.Comments :
                string.Empty;

            if (isSegmentedAndAllSelected)
            {
                // Enables the comment panel for a same-test multi-row selection as well as for a
                // single row.
                oneParaticularResults = true;
            }

            var radioItems = new List<EnumItem>();

            // For text results, the choices come from the test's alpha clinical ranges that are
            // marked positive.
            if (resultType == ResultType.Text)
            {
                TestResultDTO test;
                // If the code has no cached test data, radioItems stays empty and the combo box
                // below is cleared to no items.
                if (Code.HasValue && TestResults.TryGetValue(Code.Value, out test))
                {
                    var positiveRuleResults = test.ClinicalRangesAlpha.Where(range => range.IsPositive).Select(range => range.Result).ToList();

                    // The row's current value is appended when it is not already a positive
                    // result, so an existing value stays selectable. For example, positives
                    // {"POS"} and current value "WEAK" give the items "POS" and "WEAK".
                    if (string.IsNullOrEmpty(cnsResult.Result) == false)
                    {
                        if (!positiveRuleResults.Contains(cnsResult.Result))
                        {
                            positiveRuleResults.Add(cnsResult.Result);
                        }
                    }

                    foreach (var item in positiveRuleResults)
                    {
                        radioItems.Add(new EnumItem(item));
                    }
                }
            }

            commentPanel.CommentsText = comments;
            commentPanel.Enabled = oneParaticularResults;
            commentGroup.Enabled = isSegmentedAndAllSelected;

            // Each listed type enables at most one of the text, combo, memo and numeric editors
            // and sets currentState. A type not listed here leaves both the editors and
            // currentState unchanged.
            switch (resultType)
            {
                case ResultType.Documented:
                case ResultType.Alteration:
                case ResultType.Segmented:
                case ResultType.Counter:
                case ResultType.Numeric:
                case ResultType.ReferenceValue:
                    orderTextEdit.Enabled = true;
                    orderComboBox.Enabled = false;
                    commentMemo.Enabled = false;
                    numericEdit.Enabled = false;

                    currentState = ReviewStatus.Approved;
                    break;
                case ResultType.Text:
                case ResultType.Consecutive:
                    orderTextEdit.Enabled = false;
                    orderComboBox.Enabled = true;
                    commentMemo.Enabled = false;
                    numericEdit.Enabled = false;

                    currentState = ReviewStatus.Rejected;
                    orderComboBox.Properties.Items.Clear();
                    orderComboBox.Properties.Items.AddRange(radioItems);
                    // No item is preselected, even when the row's current value is in the list.
                    orderComboBox.SelectedIndex = -1;
                    break;
                case ResultType.ContinuousData:
                case ResultType.InstantData:
                    orderTextEdit.Enabled = false;
                    orderComboBox.Enabled = false;
                    commentMemo.Enabled = true;
                    numericEdit.Enabled = false;

                    currentState = ReviewStatus.Corrected;
                    break;
                case ResultType.Itemized:
                    orderTextEdit.Enabled = false;
                    orderComboBox.Enabled = false;
                    commentMemo.Enabled = false;
                    numericEdit.Enabled = true;

                    currentState = ReviewStatus.Cancelled;
                    break;
                case ResultType.Calculated:
                case ResultType.Transcribed:
                    orderTextEdit.Enabled = false;
                    orderComboBox.Enabled = false;
                    commentMemo.Enabled = false;
                    numericEdit.Enabled = false;

                    currentState = ReviewStatus.Draft;
                    break;
            }
        }

        /// <summary>
        /// Locked rows, Information tests and rows excluded by IsRowExcluded are left out of
        /// validation.
        /// </summary>
        private bool ShouldSkipValidation(TestResultItem result)
        {
            return result.IsLocked == true ||
                   result.Type == TestType.Information ||
                   IsRowExcluded(result);
        }

        /// <summary>
        /// True when the row breaks any comment rule switched on in Preferences. Only the
        /// released-change rule exempts Information tests.
        /// </summary>
        private bool ValidateCommentRules(TestResultItem result)
        {
            return (Preferences.AllowCriticalAdditionalInfo && result.IsUncommentedCritical) ||
                    (Preferences.CommentCorrectedResults && result.IsUncommentedReleasedChanged && result.Type != TestType.Information) ||
                    (Preferences.CommentCorrectedResults && result.IsUncommentedWithAdditionalInfo);
        }

        /// <summary>
        /// Joins the message for each broken rule with new lines and no leading separator. Returns
        /// an empty string when no rule applies.
        /// </summary>
        private string BuildCommentRequirementText(TestResultItem result)
        {

            string message = string.Empty;
            if (Preferences.AllowCriticalAdditionalInfo)
            {
                if (result.IsUncommentedCritical)
                {
                    message += Resources.ForceCommentsOfCriticalResults;
                }
            }

            if (Preferences.CommentCorrectedResults && result.IsUncommentedReleasedChanged)
            {
                message += !string.IsNullOrEmpty(message) ? Environment.NewLine + Resources.ForceCommentsOfReleasedResultChange : Resources.ForceCommentsOfReleasedResultChange;
            }

            if (Preferences.CommentCorrectedResults)
            {
                if (result.IsUncommentedWithAdditionalInfo)
                {
                    message += !string.IsNullOrEmpty(message) ? Environment.NewLine + Resources.ForceCommentsOfResultWithUpdatedAddInfo : Resources.ForceCommentsOfResultWithUpdatedAddInfo;
                }
            }
            return message;
        }

        /// <summary>
        /// Returning false rejects the typed value. Locked rows are always rejected, and an empty
        /// value is accepted without calling the validation service.
        /// </summary>
        private bool ValidateEnteredResult(TestResultItem item, string value)
        {
            if (item.IsLocked)
            {
                return false;
            }

            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // The row is mapped to the editable DTO and validated against the value using the
            // settings from CreateResultSettings.
            var result = MIVITIX.Core.BusinessLogic.Services.Results.Standard.ResultStandardServices.Validate(LISMapper.Instance.Mapper.Map<TestResultItem, ResultStandardEditableDTO>(item), value, this.CreateResultSettings());
            if (result.HasErrors) {
                // Errors are handled in order and each may prompt the user. The first declined
                // prompt rejects the value, so later errors are never shown.
                foreach ((MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult.ResultEntryValidationError, string) error in result.Errors)
                {
                    switch (error.Item1)
                    {
                        case MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult.ResultEntryValidationError.InvalidResult:
                            if (!this.ShowUnreportableWarning(error.Item2)) return false;
                            break;
                        case MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult.ResultEntryValidationError.ResultIsRequired:
                            if (!this.CollectCriticalResultInfo(item)) return false;
                            break;
                        case MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult.ResultEntryValidationError.ValueOutOfRange:
                            if (!this.EditResultComments(item)) return false;
                            break;
                        default:
                            // Any error kind not handled above shows a generic message and rejects
                            // the value. Placing the default label before None does not change
                            // which case matches.
                            MessageDialogs.ShowMessage(ResourceStrings.GetString2(214213), ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                            return false;
                        case MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult.ResultEntryValidationError.None:
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Runs over a batch before it is committed, stopping at the first unmet requirement.
        /// Before each modal message the splash is closed, so the message is not hidden behind it.
        /// </summary>
        private bool ConfirmCommentRequirements(List<TestResultItem> results)
        {
            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(214240));

            // If any row is a critical result without a comment, the batch is refused, but only
            // while the preference requires such comments.
            if (Preferences.AllowCriticalAdditionalInfo)
            {
                if (results.Any(item => item.IsUncommentedCritical))
                {
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(Resources.ForceCommentsOfCriticalResults, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                    return false;
                }
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(215719));
            if (Preferences.CommentCorrectedResults)
            {
                if (results.Any(item => item.IsUncommentedReleasedChanged))
                {
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(Resources.ForceCommentsOfReleasedResultChange, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                    return false;
                }
            }

            if (Preferences.CommentCorrectedResults)
            {
                if (results.Any(item => item.IsUncommentedWithAdditionalInfo))
                {
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(Resources.ForceCommentsOfResultWithUpdatedAddInfo, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                    return false;
                }
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(214305));
            // When delta checks are on and any row carries a delta flag, Yes continues, Cancel
            // stops, and No stops and filters the grid to the flagged rows.
            if (Preferences.CheckDeltaChecks)
            {
                if (results.Any(item => item.HasDelta))
                {
                    SplashHelper.CloseSplash(true);

                    var result = MessageDialogs.ShowMessage(Resources.DeltaFlagAlert, ResourceStrings.GetString2(137237), ResourceStrings.GetString2(215784), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.YesNoCancel, string.Empty, this, SwitchState.Off);
                    switch (result)
                    {
                        case DialogResult.Cancel:
                            return false;

                        case DialogResult.No:
                            {
                                Expression<Func<TestResultItem, string>> lambda = item => item.DeltaCheckText;
                                // Builds an equality filter on the DeltaCheckText column. The
                                // column path comes from the lambda, so the filter follows the
                                // property.
                                var criteria = new DevExpress.Data.Filtering.OperandProperty(ExpressionHelper.GetExpressionPath<TestResultItem, string>(lambda)) == new DevExpress.Data.Filtering.OperandValue(ResourceStrings.GetString2(6238));
                                // IncludeOrdersCheck is cleared before the filter is applied to
                                // the grid.
                                IncludeOrdersCheck.Checked = false;
                                ResultData.ApplyColumnFilter<TestResultItem, string>(lambda, criteria);
                                return false;
                            }

                        case DialogResult.Yes:
                            break;
                    }

                    // The splash was closed for the dialog, so it is reopened to show progress for
                    // the rest of the save.
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(214371), false, false, ParentFormState.Unlocked);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true without prompting when the preference is off. Otherwise it opens the form
        /// filled from the row's critical data, and cancelling returns false with the row
        /// unchanged.
        /// </summary>
        private bool CollectCriticalResultInfo(TestResultItem item)
        {
            if (false == Preferences.AllowCriticalAdditionalInfo) return true;
            // The splash covers the construction of the popup and is closed before the dialog is
            // shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(214390), false, false, ParentFormState.Unlocked);
            using (ResultAdditionalInfoForm popup = new ResultAdditionalInfoForm(new ResultAdditionalInfo() { SpecimenIntegrity = item.CriticalResultData.SpecimenIntegrity, ConfirmationReason = item.CriticalResultData.ConfirmationReason, ProperlyLabeled = item.CriticalResultData.ProperlyLabeled, Comments = item.CriticalResultData.Comments }))
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(popup, this) == DialogResult.Cancel)
                    return false;
                // A new DTO replaces the row's critical data, copying the four fields from
                // popup.Info.
                item.CriticalResultData = new CriticalResultInfoDTO() { SpecimenIntegrity = popup.Info.SpecimenIntegrity, ConfirmationReason = popup.Info.ConfirmationReason, ProperlyLabeled = popup.Info.ProperlyLabeled, Comments = popup.Info.Comments };

                // The comment entered in the form is also added to the row's comments, which is
                // what the comment checks look at.
                item.AddComment(item.CriticalResultData.Comments);
                return true;
            }
        }
    }
}
