using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Domain;
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        /// <summary>
        /// Used to save the results of all tests
        /// </summary>
        private async Task<IEnumerable<int>> GetWorksheetIdsAsync(IEnumerable<PatientOrder> entries)
        {
            List<PatientOrder> cTests = entries.ToList();

            // With no tests there is nothing to save and no progress text is shown.
            if (!cTests.Any())
            {
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397100));

            //Save the results
            if (!(await HasPendingResultsAsync(cTests.SelectMany(c => c.Results).Cast<MicrobiologyResultModel>().Where(x => x.HasChanges).ToList())))
            {
                // Stopping here means comments and order processing are never attempted, so a
                // results failure leaves comments unsaved.
                MessageDialogs.ShowMessage(Resources.ResultEntryAlertResultSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397129));

            //Save the internal comments
            if (!(await HasInternalCommentsAsync(cTests.SelectMany(c => c.InternalComments).ToList())))
            {
                // Results are already stored at this point; a comment failure returns no ids but
                // does not undo them.
                MessageDialogs.ShowMessage(Resources.ResultEntryAlertInternalCommentSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397178));
            // Order processing runs only after both saves succeed, and its outcome does not change
            // the returned ids.
            await ProcessOrderDataAsync(cTests);

            // Ids are taken from the materialised list, so an empty result always means either no
            // tests or a failed save.
            return cTests.Select(c => c.Id);
        }

        /// <summary>
        /// Confirms the results of the listed orders and saves them while a wait form is shown
        /// </summary>        
        private async void GeneratePreview()
        {
            MinusOrderButton.Enabled = false;

            // The selection is captured once here; the confirm and save steps below both work on
            // this snapshot, even if the grid selection changes while awaiting.
            List<PatientOrder> cTests = OrderData.GetSelectedRowObjects<PatientOrder>().ToList();
            List<MicrobiologyResultModel> cResults = cTests.SelectMany(c => c.Results).Cast<MicrobiologyResultModel>().ToList();

            // The splash locks the parent form, so every exit path below must call CloseSplash or
            // the form stays locked.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(397227), false, false, ParentFormState.Locked);

            try
            {
                // Confirm the results
                var bSaveSuccess = await ConfirmResultsAsync(cResults);
                // A failed confirmation restores the button unconditionally and skips all saving, so
                // nothing is written for unconfirmed results.
                if (!bSaveSuccess)
                {
                    MinusOrderButton.Enabled = true;
                    SplashHelper.CloseSplash(true);
                    return;
                }

                // Save the tests with their results and comments
                var bLoadSuccess = await GetWorksheetIdsAsync(cTests).ContinueWith<bool>(HasCompletedResults);
            }
            catch
            {
                // A throw closes the splash and restores the button before the error goes on.
                SplashHelper.CloseSplash(true);
                MinusOrderButton.Enabled = true;
                throw;
            }

            SplashHelper.CloseSplash(true);
            // After a save attempt, editing follows the data's editable state rather than simply
            // being turned back on.
            MinusOrderButton.Enabled = OrderData.IsEditable;
        }

        /// <summary>
        /// Save the results and the internal comments of a single test.
        /// </summary>
        /// <param name="entry">Test whose results and comments should be saved</param>
        /// <returns>True : Results and comments are saved successfully, False : Something went wrong during saving</returns>
        private async Task<bool> SaveTestAsync(PatientOrder entry)
        {
            // Both saves always run: results are awaited first and comments are saved even when
            // the results fail.
            bool bResultsSaved = await HasPendingResultsAsync(entry.Results.Cast<MicrobiologyResultModel>().ToList());
            List<OrderInternalCommentDTO> cComments = entry.InternalComments.ToList();

            // The non-short-circuiting & keeps the comment save from being skipped, unlike &&
            // which would skip it once results fail.
            return bResultsSaved & await HasInternalCommentsAsync(cComments);
        }

        /// <summary>
        /// Save the internal comments of tests.
        /// </summary>
        /// <param name="cOrderInternalComments">List of order Internal Comments that should be saved</param>
        /// <returns>True : Comments are saved successfully (or no need to save), False : Something went wrong during saving</returns>
        private async Task<bool> HasInternalCommentsAsync(IEnumerable<OrderInternalCommentDTO> cOrderInternalComments)
        {
            List<OrderInternalCommentDTO> cComments = cOrderInternalComments.ToList();

            // An empty list counts as success, matching the results save.
            if (!cComments.Any())
            {
                return true;
            }

            try
            {
                using (var oOrderService = ProviderService.Create<OrderServices>())
                {
                    await Task.Run(() => oOrderService.AddOrUpdateInternalComments(cComments));
                }
            }
            catch (Exception ex)
            {
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(ex);
                return false;
            }
            return true;
        }
    }
}
