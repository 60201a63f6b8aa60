/*
 * Runs actions on the rows of the review/release grids: opening the results dialog for the orders
 * behind the documents or cases grid, and releasing the review grid's orders after confirmation.
 * Each method is async void and shows a locked splash screen while it awaits work. Each closes
 * that splash before a modal dialog opens or before it returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        private async void OpenDocumentResults()
        {
            // Distinct keeps an order that appears on several rows from being passed twice; rows
            // with order ids 5, 5, 7 give [5, 7].
            List<int> orderIds = documentsLoader.GetRows()
                                                .Select(x => x.OrderId)
                                                .Distinct()
                                                .ToList();
            // With no rows there is nothing to open, so no splash is shown.
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396789), false, false, ParentFormState.Locked);
            using (ResultEntryForm3 resultsForm = await ToxicologyResultsForm.CreateAsync(orderIds, null, null, SelectionOptions.None))
            {
                // The splash is closed only after the dialog has been created, and before the
                // dialog is shown modally.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultsForm, this);
                // Runs after the dialog closes, reloading the same order ids in this form.
                await ReloadReviewReleaseOrdersAsync(orderIds);
            }
        }

        /// <summary>
        /// Follows the same flow as OpenDocumentResults, but takes its order ids from the cases
        /// grid.
        /// </summary>
        private async void OpenCaseResults()
        {
            List<int> orderIds = casesLoader.GetRows()
                                            .Select(x => x.OrderId)
                                            .Distinct()
                                            .ToList();
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396789), false, false, ParentFormState.Locked);
            using (ResultEntryForm3 resultsForm = await ToxicologyResultsForm.CreateAsync(orderIds, null, null, SelectionOptions.None))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(resultsForm, this);
                await ReloadReviewReleaseOrdersAsync(orderIds);
            }
        }

        private async void ReleaseSelectedOrders()
        {
            List<ReviewReleaseOrderDTO> reviewOrders = reviewGrid.GetRows().ToList();
            // The wording passed to the confirmation depends on whether the review grid holds more
            // than one row.
            string by = reviewOrders.Count > 1 ? ResourceStrings.GetString2(396826) : ResourceStrings.GetString2(6227);
            if (MessageDialogs.ShowMessage(() => Resources.ReviewReleaseAllFormat, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, by) != DialogResult.Yes)
            {
                return;
            }

            // Only rows that IsNotLoaded accepts are queued, highest id first, and that load is
            // awaited before the release check starts.
            List<int> orderIds = reviewOrders.Where(DelegateCache.Instance.IsNotLoaded)
                                             .Select(x => x.Id)
                                             .OrderByDescending(x => x)
                                             .ToList();
            if (orderIds.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394171), false, false, ParentFormState.Locked);
                await loadManager.AddToLoadWithPriority(orderIds, cancellation.Token);
                SplashHelper.CloseSplash(true);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396831), false, true, ParentFormState.Locked);
            // The release check's task is continued with IsSelectionComplete, and that
            // continuation is awaited before the toolbar is updated.
            await ReleaseCheckAsync(reviewOrders).ContinueWith<bool>(IsSelectionComplete);
            ApplyToolbarState(false, false);
            SplashHelper.CloseSplash(true);
        }
    }
}
