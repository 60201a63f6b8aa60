/*
 * Saves edited toxicology results and internal comments for the orders selected in the grid, with
 * progress shown in a splash screen. SaveOrderResults validates comments first, then
 * GetRowIndexesAsync runs three steps in fixed order: confirm changed results, save internal
 * comments, process order data. It stops at the first failed step with an alert and yields no ids.
 * The resulting ids are handed to ProcessCompletedTask as a continuation.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        #region Event Handler(s)

        private async Task<IEnumerable<int>> GetRowIndexesAsync(IEnumerable<EditableOrderResult> orders)
        {
            List<EditableOrderResult> items = orders.ToList();
            // With no orders it returns before updating the splash or calling any service.
            if (!items.Any())
                return Enumerable.Empty<int>();

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397100));
            // Only results with HasChanges are confirmed; Cast throws if any result is not a
            // ToxicologyResult2.
            List<ToxicologyResult2> changedResults = items.SelectMany(o => o.Results)
                                                          .Cast<ToxicologyResult2>()
                                                          .Where(r => r.HasChanges)
                                                          .ToList();
            if (!await ConfirmResultsAsync(changedResults))
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryAlertResultSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397129));
            // Comments from all orders are saved in one batch, so a single failure stops
            // processing for every order.
            List<OrderInternalCommentDTO> comments = items.SelectMany(o => o.InternalComments).ToList();
            if (!await SaveInternalCommentsAsync(comments))
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryAlertInternalCommentSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397178));
            // Reached only after both saves succeeded.
            await ProcessOrderDataAsync(items);

            // Ids of every processed order are returned, not only those with changed results, so
            // all of them get rebuilt (TryBuildResults takes order ids).
            return items.Select(o => o.Id);
        }

        private async void SaveOrderResults()
        {
            // Disabled so a second save can't start while this one runs; afterward it is enabled
            // only if rows are still selected.
            MinusOrderButton.Enabled = false;
            List<EditableOrderResult> orders = OrderData.GetSelectedRowObjects<EditableOrderResult>().ToList();
            List<ToxicologyResult2> results = orders.SelectMany(o => o.Results).Cast<ToxicologyResult2>().ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(397227), false, false, ParentFormState.Locked);
            // A validation failure re-enables the button and returns before any save is attempted.
            if (!ValidateCommentsBeforeSave(results))
            {
                MinusOrderButton.Enabled = true;
                return;
            }

            // The continuation receives the completed task; its bool result is not used here.
            await GetRowIndexesAsync(orders).ContinueWith<bool>(ProcessCompletedTask);

            SplashHelper.CloseSplash(true);
            MinusOrderButton.Enabled = OrderData.HasSelection;
        }

        /// <summary>
        /// Confirms all of the order's results, changed or not, and still saves comments when
        /// results failed; true only if both succeeded.
        /// </summary>
        private async Task<bool> SaveOrderAsync(EditableOrderResult order)
        {
            List<ToxicologyResult2> results = order.Results.Cast<ToxicologyResult2>().ToList();
            bool resultsSaved = await ConfirmResultsAsync(results);

            List<OrderInternalCommentDTO> comments = order.InternalComments.ToList();
            bool commentsSaved = await SaveInternalCommentsAsync(comments);

            return resultsSaved & commentsSaved;
        }

        private async Task<bool> SaveInternalCommentsAsync(IEnumerable<OrderInternalCommentDTO> internalComments)
        {
            List<OrderInternalCommentDTO> comments = internalComments.ToList();
            // An empty list counts as success without creating the service.
            if (!comments.Any())
                return true;

            try
            {
                // The service is disposed once the worker-thread call finishes, also when it
                // throws.
                using (var orderService = ProviderService.Create<OrderServices>())
                {
                    await Task.Run(() => orderService.AddOrUpdateInternalComments(comments));
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false, leaving the alert to the caller.
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }

            return true;
        }

        #endregion
    }
}
