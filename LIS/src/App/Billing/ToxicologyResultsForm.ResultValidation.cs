/*
 * Checks, comments and saves toxicology result rows for the results form. SaveToxicologyResults
 * groups rows by order and maps each order and row to service DTOs. It posts the rows one by one
 * through ResultToxicologyServices, then maps the updated order back onto the form's order row.
 * UpdateCommentState sets the comment panel, comment group, text edit and combo box from the
 * current selection. ValidateResultEntry checks one row against the service's rules, and
 * ValidateCommentsBeforeSave checks a whole list against comment preferences and delta flags,
 * stopping at the first failure; NeedsComment and BuildCommentRequirementMessage apply similar
 * preference rules to a single row.
 */
namespace App.Billing
{
    using AutoMapper;
    using DevExpress.Data.Filtering;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraRichEdit.Model;
    using DevExpress.XtraSplashScreen;
    using LIS.Automapper;
    using LIS.Express.Controls;
    using MIVITIX.Core.BusinessLogic.Services;
    using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
    using MIVITIX.Core.DataTransferObjects.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.Results;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using DevExpress.XtraGrid;

    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        /// <summary>
        /// Returns at once for an empty sequence. Rows are grouped by OrderId, so each order is
        /// mapped once and then posted for all of its rows. A group whose order is not in
        /// OrderDataSource is skipped, and SingleOrDefault throws if two orders share that Id.
        /// </summary>
        private void SaveToxicologyResults(IEnumerable<ToxicologyResult2> results)
        {
            // Materialized once, so that Any and GroupBy do not both enumerate the caller's
            // sequence.
            var seletedResults = results.ToList();
            if (!seletedResults.Any())
            {
                return;
            }

            // One service instance serves every group and is disposed when the using block ends,
            // after the last group is posted.
            using (var resultsService = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultToxicologyServices>())
            {
                foreach (var group in seletedResults.GroupBy(item => item.OrderId))
                {
                    // The cast yields null when the row is not an EditableOrderResult, so such an
                    // order is skipped just like a missing one.
                    var selectedOrderS = this.OrderDataSource.SingleOrDefault(test => test.Id == group.Key) as EditableOrderResult;
                    if (selectedOrderS == null)
                    {
                        continue;
                    }

                    // orderResult is one DTO shared by the whole group, so each post in the loop
                    // sees the results posted before it for the same order.
                    var orderResult = LIS.Automapper.LISMapper.Instance.Mapper.Map<OrderResultEditableDTO>(selectedOrderS);

                    foreach (var item in group)
                    {
                        var editableDto = LIS.Automapper.LISMapper.Instance.Mapper.Map<ResultToxicologyEditableDTO>(item);
                        // A post with errors is passed over without notice; the row keeps its
                        // entered values and the rest of the group is still posted.
                        if (!resultsService.PostAndUpdateResult(orderResult, editableDto).HasErrors)
                        {
                            // After a successful post, the entry DTO is copied onto the order
                            // DTO's result with the same TestId, so the order mapped back holds
                            // the entered values. SingleOrDefault throws if two results share that
                            // TestId.
                            var postedResultDto = orderResult.Results.SingleOrDefault(r => r.TestId == editableDto.TestId) as ResultToxicologyEditableDTO;
                            if (postedResultDto != null)
                            {
                                var rr = LIS.Automapper.LISMapper.Instance.Mapper.Map(editableDto, postedResultDto);
                            }
                        }
                    }

                    // Runs once per order, after all its rows are posted, and copies the order DTO
                    // back onto the grid's order object through InvokeOnUiThread3.
                    this.InvokeOnUiThread3(() => LIS.Automapper.LISMapper.Instance.Mapper.Map(orderResult, selectedOrderS));
                }
            }
        }

        /// <summary>
        /// Called with the current selection. Comment text is shown only for a single unlocked row
        /// that has a result. For example, three unlocked rows that all have TestId 12 and are not
        /// chemistry leave the text empty but enable both the panel and the comment group.
        /// </summary>
        private void UpdateCommentState(List<ToxicologyResult2> seletedItems)
        {
            var anyTestLocked = seletedItems.Any(item => item.IsLocked);
            var selectedResultsCount = seletedItems.Count();
            var firstMultiSelectTestSelected = !anyTestLocked && selectedResultsCount == 1 && seletedItems.First().HasResult;

            var selectedResult = seletedItems.FirstOrDefault();
            var selectedTestId = selectedResult?.TestId;
            // With an empty selection, TestId is null and the type falls back to a fixed cast
            // value, so the switch below still has a value to act on.
            var obtainedResultType = selectedResult?.ResultType ?? (ResultType)(4096);

            // selectedResult cannot be null here, because the count check has already required
            // more than one row.
            var multipleTestSelected = !anyTestLocked && selectedResultsCount > 1 && selectedTestId.HasValue && seletedItems.All(item => item.TestId == selectedTestId)
                && !(selectedResult.Type == TestType.Chemistry);

            var comment = firstMultiSelectTestSelected ? seletedItems.FirstOrDefault()?.Comments : string.Empty;

            if (multipleTestSelected)
            {
                // this solve the comments problem in multiple test selection when only one is filled with comments (show the comments and also cleaning the rest)
                firstMultiSelectTestSelected = true;
            }

            var comboItems = new List<EnumItem>();

            // The combo list is built only for a Combo result whose TestId is found in
            // TestResults; otherwise it stays empty.
            if (obtainedResultType == ResultType.Combo
                && selectedTestId != null
                && this.TestResults.TryGetValue(selectedTestId.Value, out var testResultDto))
            {
                // Only normal-range alpha results from the test definition are offered as choices.
                var resultAlphaInDataBase = testResultDto.ClinicalRangesAlpha.Where(cr => cr.IsNormalRange).Select(cr => cr.Result).ToList();

                if (!string.IsNullOrEmpty(selectedResult.Result))
                {
                    // The row's current value is appended when it is not one of them, so an
                    // out-of-range entry stays selectable. Normal ranges "Negative" and a row
                    // value "Positive" give the items Negative, Positive.
                    if (!resultAlphaInDataBase.Contains(selectedResult.Result))
                    {
                        resultAlphaInDataBase.Add(selectedResult.Result);
                    }
                }

                foreach (var resultAlpha in resultAlphaInDataBase)
                {
                    comboItems.Add(new EnumItem(resultAlpha));
                }
            }

            this.CommentPanel.CommentsText = comment;
            this.CommentPanel.Enabled = firstMultiSelectTestSelected;
            this.commentGroup.Enabled = multipleTestSelected;

            // currentState is set here along with the editors, so it follows the first selected
            // row's result type.
            switch (obtainedResultType)
            {
                case ResultType.Combo:
                    {
                        this.commentTextEdit.Enabled = false;
                        this.comboBox.Enabled = true;
                        this.currentState = ReviewStatus.Rejected;

                        // The items are replaced on every call, and SelectedIndex -1 leaves
                        // nothing picked after the refill.
                        this.comboBox.Properties.Items.Clear();
                        this.comboBox.Properties.Items.AddRange(comboItems);
                        this.comboBox.SelectedIndex = -1;
                    }

                    break;
                case ResultType.Numeric:
                    {
                        this.commentTextEdit.Enabled = true;
                        this.comboBox.Enabled = false;
                        this.currentState = ReviewStatus.Approved;
                    }

                    break;
                default:
                    {
                        this.commentTextEdit.Enabled = false;
                        this.comboBox.Enabled = false;
                        this.currentState = ReviewStatus.Draft;
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns true for locked rows and for unlocked rows of any type other than Combo. Only an
        /// unlocked Combo row depends on IsExcludedResult.
        /// </summary>
        private bool CanEditResult2(ToxicologyResult2 result)
        {
            if (!result.IsLocked)
            {
                if (result.ResultType == ResultType.Combo)
                {
                    return this.IsExcludedResult(result);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns empty when the value equals the resource string, compared case-insensitively and
        /// culture-invariantly. Any other value, null included, comes back unchanged.
        /// </summary>
        private string ClearPlaceholderText(string toEvaluateResult)
        {
            if (!ResourceStrings.GetString2(214135).Equals(toEvaluateResult, StringComparison.InvariantCultureIgnoreCase))
            {
                return toEvaluateResult;
            }

            return string.Empty;
        }

        /// <summary>
        /// True when any of three rules holds. The first is an uncommented critical with
        /// AllowCriticalAdditionalInfo on. The second is an uncommented released change with
        /// CommentCorrectedResults on, unless the test is chemistry. The third is an uncommented
        /// additional-info change with CommentCorrectedResults on.
        /// </summary>
        private bool NeedsComment(ToxicologyResult2 result)
        {
            if (!this.Preferences.AllowCriticalAdditionalInfo || !result.IsUncommentedCritical)
            {
                if (!this.Preferences.CommentCorrectedResults || (!result.IsUncommentedReleasedChanged || result.Type == TestType.Chemistry))
                {
                    if (!this.Preferences.CommentCorrectedResults || !result.IsUncommentedWithAdditionalInfo)
                    {
                        return false;
                    }
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// Joins the matching texts with newlines in the order critical, released change,
        /// additional info; a row with both a critical and an additional-info flag gets two lines.
        /// Unlike NeedsComment, the released-change text is added for chemistry tests too.
        /// </summary>
        private string BuildCommentRequirementMessage(ToxicologyResult2 result)
        {
            string message = string.Empty;
            if (this.Preferences.AllowCriticalAdditionalInfo)
            {
                if (result.IsUncommentedCritical)
                {
                    message += LIS.Properties.Resources.ForceCommentsOfCriticalResults;
                }
            }

            if (this.Preferences.CommentCorrectedResults && result.IsUncommentedReleasedChanged)
            {
                message += !string.IsNullOrEmpty(message) ? Environment.NewLine + LIS.Properties.Resources.ForceCommentsOfReleasedResultChange :
                    LIS.Properties.Resources.ForceCommentsOfReleasedResultChange;
            }

            if (this.Preferences.CommentCorrectedResults)
            {
                if (result.IsUncommentedWithAdditionalInfo)
                {
                    message += !string.IsNullOrEmpty(message) ? Environment.NewLine + LIS.Properties.Resources.ForceCommentsOfResultWithUpdatedAddInfo :
                        LIS.Properties.Resources.ForceCommentsOfResultWithUpdatedAddInfo;
                }
            }

            return message;
        }

        /// <summary>
        /// NoVerified gives empty text and Negative gives the consistent text; every other value
        /// gives the inconsistent text.
        /// </summary>
        private string GetRxVerificationText(ToxicologyRxVerification sampleRxVerification)
        {
            if (sampleRxVerification == ToxicologyRxVerification.NoVerified)
            {
                return string.Empty;
            }

            if (sampleRxVerification == ToxicologyRxVerification.Negative)
            {
                return this.consistentToxicology;
            }

            return this.inconsistentToxicology;
        }

        /// <summary>
        /// A locked row fails at once, and an empty separator passes without calling the service.
        /// Otherwise the row is mapped to a DTO and validated against the separator.
        /// </summary>
        private bool ValidateResultEntry(ToxicologyResult2 resultToValidate, string decimalSeparator)
        {
            if (resultToValidate.IsLocked)
            {
                return false;
            }

            if (string.IsNullOrEmpty(decimalSeparator))
            {
                return true;
            }

            MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult validationResult = ResultToxicologyServices.Validate(
                LIS.Automapper.LISMapper.Instance.Mapper.Map<ResultToxicologyEditableDTO>(resultToValidate),
                decimalSeparator);

            if (validationResult.HasErrors)
            {
                // Errors are walked in order, and the first failing case returns, so later errors
                // are never visited. Max and Repetitions open an editor and let the loop go on
                // only when it returns true.
                foreach (var error in validationResult.Errors)
                {
                    switch (error.Item1)
                    {
                        case MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult.ResultEntryValidationError.Min:
                            {
                                // A Min error shows its own message and fails the entry with no
                                // chance to edit.
                                DialogResult resultDialogMessageBox = MessageDialogs.ShowMessage(
                                error.Item2,
                                ReviewStage.Submitted,
                                MessageBoxButtons.OK,
                                string.Empty,
                                this);

                                return false;
                            }

                        case MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult.ResultEntryValidationError.Max:
                            {
                                if (!this.EditCriticalData(resultToValidate))
                                {
                                    return false;
                                }
                            }

                            break;
                        case MIVITIX.Core.DataTransferObjects.Results.ResultEntryValidationResult.ResultEntryValidationError.Repetitions:
                            {
                                if (!this.EditResultComments(resultToValidate))
                                {
                                    return false;
                                }
                            }

                            break;

                        default:
                            {
                                // Any error kind not handled above shows a generic message and
                                // fails the entry.
                                DialogResult result = MessageDialogs.ShowMessage(
                                LIS.Properties.Resources.UnpecifiedValidationError,
                                ReviewStage.Submitted,
                                MessageBoxButtons.OK,
                                string.Empty,
                                this);

                                return false;
                            }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks run in a fixed order, and the splash description is updated before each group. On
        /// the first failure the splash is closed before the dialog is shown, and false is
        /// returned.
        /// </summary>
        private bool ValidateCommentsBeforeSave(List<ToxicologyResult2> listResultsToValidate)
        {
            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, "Checking critical result comments...");

            if (this.Preferences.AllowCriticalAdditionalInfo)
            {
                // This check applies only when AllowCriticalAdditionalInfo is on; the two checks
                // after it depend on CommentCorrectedResults instead.
                if (listResultsToValidate.Any(r => r.IsUncommentedCritical))
                {
                    SplashHelper.CloseSplash(true);

                    DialogResult resultDialogMessageBox = MessageDialogs.ShowMessage(
                        LIS.Properties.Resources.ForceCommentsOfCriticalResults,
                        ReviewStage.Submitted,
                        MessageBoxButtons.OK,
                        string.Empty,
                        this);

                    return false;
                }
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, "Checking corrected result comments...");
            if (this.Preferences.CommentCorrectedResults)
            {
                if (listResultsToValidate.Any(r => r.IsUncommentedReleasedChanged))
                {
                    SplashHelper.CloseSplash(true);
                    DialogResult resultDialogMessageBox = MessageDialogs.ShowMessage(
                        LIS.Properties.Resources.ForceCommentsOfReleasedResultChange,
                        ReviewStage.Submitted,
                        MessageBoxButtons.OK,
                        string.Empty,
                        this);

                    return false;
                }
            }

            if (this.Preferences.CommentCorrectedResults)
            {
                if (listResultsToValidate.Any(r => r.IsUncommentedWithAdditionalInfo))
                {
                    SplashHelper.CloseSplash(true);
                    DialogResult resultDialogMessageBox =
                        MessageDialogs.ShowMessage(
                        LIS.Properties.Resources.ForceCommentsOfResultWithUpdatedAddInfo,
                        ReviewStage.Submitted,
                        MessageBoxButtons.OK,
                        string.Empty,
                        this);

                    return false;
                }
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, "Checking delta flags...");
            // The delta-flag check runs whatever the preferences are, and it is the only one that
            // lets the user go on.
            if (listResultsToValidate.Any(r => r.IsUncommentedWithDeltaFlag))
            {
                SplashHelper.CloseSplash(true);
                DialogResult resultDialogMessageBox = MessageDialogs.ShowMessage(
                    LIS.Properties.Resources.DeltaFlagAlert,
                    LIS.Properties.Resources.DeltaResultCheck,
                    LIS.Properties.Resources.DeltaResultCheckTitle,
                    LIS.Properties.Resources.OkConfirmationResourceTextMessage,
                    ReviewStage.Approved,
                    MessageBoxButtons.YesNoCancel,
                    string.Empty,
                    this,
                    SwitchState.Off);

                switch (resultDialogMessageBox)
                {
                    case DialogResult.Cancel:
                        return false;
                    // No cancels the save and narrows the grid to the flagged rows, so the user
                    // can add the comments.
                    case DialogResult.No:
                        {
                            Expression<Func<ToxicologyResult2, string>> deltaTextExpression = r => r.DeltaCheckText;
                            OperandProperty deltaTextProperty = new OperandProperty(ExpressionHelper.GetExpressionPath(deltaTextExpression));
                            // This filter keeps rows whose DeltaCheckText is not empty, and
                            // include-orders is unchecked before the grid is refitted with it.
                            BinaryOperator filter = new BinaryOperator(deltaTextProperty, new OperandValue(string.Empty), BinaryOperatorType.NotEqual);

                            this.IncludeOrdersCheck.Checked = false;
                            this.ResultData.ApplyColumnFilter(deltaTextExpression, filter);
                        }

                        return false;
                    case DialogResult.Yes:
                        // Yes reopens the splash, which was closed before the dialog, and the save
                        // goes on to return true.
                        SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.AutorepeatReason, LIS.Properties.Resources.DeltaFlagAlert, false, false, ParentFormState.Unlocked);

                        break;
                }
            }

            return true;
        }
    }
}
