
/*
 * Lets the user edit comments on results in this result entry form, through a dialog for one
 * result, one dialog for a set of updated results, or a side panel whose text is copied into rows.
 * In both dialogs, Cancel blocks the caller only when Preferences.CommentCorrectedResults is set.
 * The file also confirms orders one at a time, maps test statuses to display text and checks row
 * editability. Its toolbar handlers log and display any exception. A selection change applies
 * result state to the selected rows before the base handler runs.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;
using MIVITIX.LIS.Billing.HL7;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;

#pragma warning disable S127
#pragma warning disable S3776
namespace App.Billing
{
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        /// <summary>
        /// Opens the comment dialog for one result. Returns true when the edit is accepted; on
        /// cancel it returns false only when Preferences.CommentCorrectedResults is set, so
        /// cancelling blocks the caller just when corrected results must carry a comment.
        /// </summary>
        private bool EditResultComments(TestResultItem testData)
        {
            using (CommentsDialog repCommentForm = new CommentsDialog())
            {
                // The dialog receives a new object holding copies of the two comment strings, so
                // the result's own info is left untouched until the dialog is accepted.
                repCommentForm.LoadComments(new UpdatedResultAdditionalInfo
                {
                    InternalComments = testData.UpdatedResultAdditionalInfo.InternalComments,
                    ReportComments = testData.UpdatedResultAdditionalInfo.ReportComments,
                });

                // Captured before the dialog opens so the accepted internal text can be compared
                // with it. An order-level internal comment is added only when that text actually
                // changed, and editing just the report comment adds none.
                string lastAutoComments = testData.UpdatedResultAdditionalInfo.InternalComments;

                if (WinFormsHelpers.ShowDialogTracked(repCommentForm, this) == DialogResult.Cancel)
                {
                    return !Preferences.CommentCorrectedResults;
                }

                string newReportComments = repCommentForm.Info.ReportComments;
                string newInternalComments = repCommentForm.Info.InternalComments;

                testData.AddOrUpdateReportComment(newReportComments);

                if (lastAutoComments != newInternalComments)
                {
                    // SingleOrDefault throws if two loaded orders share the id. When no order
                    // matches, the null-conditional below skips the internal comment, but the
                    // result still receives its new comments.
                    PatientOrder modelToSave = orders
                        .SingleOrDefault(o => o.Id == testData.OrderId);

                    // When the current user id has no value, GetValueOrDefault passes the type's
                    // default instead.
                    modelToSave?.AddInternalComment(newInternalComments, LocationType.Order, UserAuthenticator.CurrentUserId.GetValueOrDefault());
                }

                // The whole info object is replaced with the dialog's values, so the next call to
                // this method starts from the accepted text.
                testData.UpdatedResultAdditionalInfo = new UpdatedResultAdditionalInfoDTO
                {
                    ReportComments = repCommentForm.Info.ReportComments,
                    InternalComments = repCommentForm.Info.InternalComments,
                };

                return true;
            }
        }

        /// <summary>
        /// Asks once for comments that apply to every updated result. An empty sequence sets the
        /// out value to null and returns true without showing any dialog. Cancel sets both comments
        /// to empty strings and returns true only when CommentCorrectedResults is off.
        /// </summary>
        private bool TryGetCommentsForResults(IEnumerable<TestResultItem> updatedTestGridControlData,
            out UpdatedResultAdditionalInfoDTO updatedResultAdditionalInfo)
        {
            List<TestResultItem> updatedTestList = updatedTestGridControlData.ToList();
            if (!updatedTestList.Any())
            {
                updatedResultAdditionalInfo = null;
                return true;
            }

            // The splash covers the construction of the dialog. It is closed right after
            // construction and before ShowDialogTracked, so it never sits over the modal dialog.
            SplashHelper.ShowSplashForm(this, true, true, Resources.ApplyingChanges, LabelConstants.NoteResultsDoNotpublishUntilfinished, false, false, ParentFormState.Unlocked);

            using (CommentsDialog repCommentForm = new CommentsDialog())
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(repCommentForm, this) == DialogResult.Cancel)
                {
                    updatedResultAdditionalInfo = new UpdatedResultAdditionalInfoDTO
                    {
                        ReportComments = string.Empty,
                        InternalComments = string.Empty,
                    };

                    return !Preferences.CommentCorrectedResults;
                }

                updatedResultAdditionalInfo = new UpdatedResultAdditionalInfoDTO
                {
                    ReportComments = repCommentForm.Info.ReportComments,
                    InternalComments = repCommentForm.Info.InternalComments,
                };

                return true;
            }
        }

        /// <summary>
        /// Returns true, letting the caller go on, when CheckUnreportableResults is off. Otherwise
        /// it shows the message with only an OK button and returns false, so the caller stops.
        /// </summary>
        private bool ShowUnreportableWarning(string message)
        {
            if (!Preferences.CheckUnreportableResults)
            {
                return true;
            }

            MessageDialogs.ShowMessage(message, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);

            return false;
        }

        /// <summary>
        /// Confirms each order's results and saves its internal comments (ConfirmOrderAsync); the
        /// ids of the orders whose confirmation succeeded are returned, for their results to be
        /// rebuilt.
        /// </summary>
        private async Task<IEnumerable<int>> GetResultIdsAsync(IEnumerable<PatientOrder> trays)
        {
            List<int> list = new List<int>();

            // Each confirmation is awaited before the next begins, so orders are confirmed in
            // input order. A false result only leaves that order's id out of the list.
            foreach (PatientOrder order in trays)
            {
                if (await ConfirmOrderAsync(order))
                {
                    list.Add(order.Id);
                }
            }

            return list;
        }

        /// <summary>
        /// SampleLoaded, Validated and Released give the same text as the default branch, which is
        /// the enum's display string. OnHold is the only status that uses the Hold label instead.
        /// </summary>
        private string GetTestStatusText(TestStatus status)
        {
            switch (status)
            {
                case TestStatus.SampleLoaded:
                    return EnumHelper.ValueToString(TestStatus.SampleLoaded, true);
                case TestStatus.Validated:
                    return EnumHelper.ValueToString(TestStatus.Validated, true);
                case TestStatus.Released:
                    return EnumHelper.ValueToString(TestStatus.Released, true);
                case TestStatus.OnHold:
                    return LabelConstants.Hold;
                default:
                    return EnumHelper.ValueToString(status, true);
            }
        }

        /// <summary>
        /// Returns true for a locked row, for a row whose Type is Test, or for a graphical, bitmap,
        /// SVG or grid result. For example, an unlocked non-Test row with any other ResultType
        /// falls through to IsRowExcluded.
        /// </summary>
        private bool IsResultEditable(TestResultItem tray)
        {
            if (tray.IsLocked)
            {
                return true;
            }

            if (tray.Type == TestType.Test)
            {
                return true;
            }

            if (tray.ResultType == ResultType.Graphical || tray.ResultType == ResultType.GraphicalAsBitmap ||
                tray.ResultType == ResultType.GraphicalSVG || tray.ResultType == ResultType.Grid)
            {
                return true;
            }

            return IsRowExcluded(tray);
        }

        private void OnEditCommentsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the first row returned by GetRows is checked. With no rows, or when that row
            // has no critical data, the click does nothing.
            TestResultItem testGridControlData = ResultData.GetRows<TestResultItem>().FirstOrDefault();
            if (testGridControlData == null || !testGridControlData.HasCriticalData)
            {
                return;
            }

            // The returned task is discarded rather than awaited, so the handler returns at once
            // while the critical result info is collected.
            _ = CollectCriticalResultInfo(testGridControlData);
        }

        /// <summary>
        /// As an async void event handler, nothing above it can observe a failure. This catch is
        /// where exceptions from OpenTestData are logged and shown to the user.
        /// </summary>
        protected override async void OpenCases(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                await OpenTestData();
            }
            catch (Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                using (var notifyForm = new ExceptionNotifyForm(ex)) WinFormsHelpers.ShowDialogTracked(notifyForm, this);
            }
        }

        private async Task OpenTestData()
        {
            // Opens the tests of the selected results for editing and refreshes them afterwards.
            OpenSelectedResultTests();
        }

        /// <summary>
        /// Uses the same log-and-show pattern as OpenCases, because async void leaves no caller to
        /// handle errors.
        /// </summary>
        private async void HandleEditClickAsync(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                await MainView_BarTestsItemClick();
            }
            catch (Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                using (var notifyForm = new ExceptionNotifyForm(ex)) WinFormsHelpers.ShowDialogTracked(notifyForm, this);
            }
        }

        private async Task MainView_BarTestsItemClick()
        {
            OpenSelectedResultTests();
        }

        private void ApplyPanelCommentsToResults(object sender, EventArgs e)
        {
            // GetRows is materialised with ToList before the loop. Each row must also be a
            // TestResultItem for the Cast to succeed.
            IEnumerable<TestResultItem> results = ResultData.GetRows<EditableResult>().ToList().Cast<TestResultItem>();

            // Only rows that have a result get the panel text. It replaces their existing comments
            // rather than appending, and rows without a result keep what they had.
            foreach (TestResultItem result in results.Where(r => r.HasResult))
            {
                result.Comments = commentPanel.CommentsText;
            }
        }

        protected override void OnResultsSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            List<TestResultItem> selectedResults = ResultData.GetRows<TestResultItem>().ToList();
            // Result state is applied to the selected rows before the base handler runs, so the
            // base handler sees the updated state.
            ApplyResultState(selectedResults);
            base.OnResultsSelectionChanged(sender, e);
        }
    }
}
