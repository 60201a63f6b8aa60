namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using DevExpress.XtraSplashScreen;

    using LIS.Automapper;

    /// <summary>
    /// Partial view of <see cref="MicrobiologyResultsGrid"/>.
    /// </summary>
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        /// <summary>
        /// Adds the orders of the selected results to the load queue with priority and shows the
        /// details of a single selected result.
        /// </summary>
        /// <param name="context">
        /// The object that raised the selection change.
        /// </param>
        /// <param name="options">
        /// The selected rows.
        /// </param>
        private async void OnSelectedRowsChanged(object context, SelectedRowsEventArgs options)
        {
            // Materialized once so the emptiness check, the order query and the single-row test
            // all see the same selection.
            var matches = this.ResultData.GetSelectedRowObjects<MicrobiologyResultModel>().ToList();

            if (matches.Any())
            {
                // Only orders not yet loaded are queued, highest id first; if every selected order
                // is already loaded, no splash is shown.
                var orderIds = matches
                    .Where(IsResultOrderNotLoaded)
                    .Select(GetResultOrderId)
                    .OrderByDescending(PassThroughId)
                    .ToList();

                if (orderIds.Any())
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397806), false, false, ParentFormState.Unlocked);
                    // The form's cancellation token is passed so closing the form can stop the
                    // queued loads.
                    await this.commentLoader.AddToLoadWithPriority(orderIds, this.CancelSource.Token);
                    SplashHelper.CloseSplash(true);
                }
            }

            // Details are bound only for exactly one selection; zero or several rows clear the
            // details and disable their grids.
            if (matches.Count == 1)
            {
                var firstResult = matches.First();
                var selection = LISMapper.Instance.Mapper.Map<MicrobiologyResultModel, MicrobiologyResultSelection>(firstResult);
                this.resultDetails.LoadDetails(selection);
                this.resultDetails.EnableGrids(true);
            }
            else
            {
                this.resultDetails.ClearDetails();
                this.resultDetails.EnableGrids(false);
            }

            // Runs after the details are bound or cleared so the tab reflects the current state.
            this.UpdateDetailsTab();
            base.OnGridSelectionChangedAsync(context, options);
        }

        /// <summary>
        /// Checks the given results before they are confirmed.
        /// </summary>
        /// <param name="results">
        /// The results to confirm.
        /// </param>
        /// <returns>
        /// A task whose result is <see langword="true"/> if all checks pass
        /// and the user agrees to proceed, otherwise <see langword="false"/>.
        /// </returns>
        private async Task<bool> ConfirmResultsAsync(List<MicrobiologyResultModel> results)
        {
            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(215719));

            // This check runs first and closes the splash before the message, because the dialog
            // cannot be answered behind it.
            if (this.Preferences.CommentCorrectedResults && results.Any(result => result.IsUncommentedReleasedChanged))
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(LIS.Properties.Resources.ForceCommentsOfReleasedResultChange, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return false;
            }

            if (!await this.ValidateAsync(results))
            {
                return false;
            }

            // Flag mapping runs off the UI thread; the selection and missing-flag checks below
            // rely on its results, so it must finish first.
            await Task.Run(new Action(this.MapAndCalculateFlags));

            if (!this.ValidateSelection())
            {
                return false;
            }

            if (!this.CheckMissingFlags())
            {
                return false;
            }

            // Reached only when every check passed and the user accepted any unmatched results.
            return true;
        }

        /// <summary>
        /// Shows the results that do not match the selected filters and returns whether or not to proceed.
        /// </summary>
        /// <param name="results">
        /// The results to check.
        /// </param>
        /// <returns>
        /// A <see cref="Task{Boolean}"/> that represents the asynchronous operation.
        /// </returns>
        private async Task<bool> ValidateAsync(List<MicrobiologyResultModel> results)
        {
            var flagMessages = await this.GetFlagMessagesAsync(results);

            List<string> messages = flagMessages.ToList();

            // With no messages there is nothing to ask, so the results are accepted without a
            // dialog.
            if (messages.Any())
            {
                SplashHelper.CloseSplash(true);
                using (ConfirmListDialog dialog = new ConfirmListDialog
                {
                    MessageText = LIS.Properties.Resources.NotMatchResults,
                })
                {
                    dialog.AddItems(messages);
                    // Any answer other than Yes, including closing the dialog, stops the
                    // confirmation.
                    return WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.Yes;
                }
            }

            return true;
        }
    }
}
