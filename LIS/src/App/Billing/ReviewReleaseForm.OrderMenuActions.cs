/*
 * Menu handlers for the review/release form: two clear the reviewed mark from selected results,
 * one opens a case picker for the orders in the review grid, and one opens result entry for the
 * orders behind the selected rows. Both unreview handlers capture the selected ids, lock the form
 * behind a splash, await RefreshResultsAsync, then look the ids up in reviewOrders to get the
 * result objects they unmark and pass to the bar-item update. The picker and result-entry handlers
 * end by reloading the affected orders through ReloadReviewReleaseOrdersAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using LIS.Express.Helpers;


namespace App.Billing {
    //--------------------------------------------------------------------------------------------
    //--------------------------------------------------------------------------------------------
    internal partial class ReviewReleaseForm : ScannerForm {
        //-----------------------------------------------------------------
        async void UnreviewMicrobiologyResults() {
            // The selection is copied into a list before the splash and refresh run.
            var resultIds = documentsGrid.SelectedEntityIds.ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396752), false, false, ParentFormState.Locked);
            await RefreshResultsAsync(resultIds);
            // The lookup runs after the refresh is awaited; ids matching no microbiology result in
            // reviewOrders are dropped, so an empty selection gives an empty list.
            var microbiologyResults = reviewOrders
                .SelectMany(order => order.MicrobiologyResults)
                .Where(result => resultIds.Contains(result.Id))
                .ToList();
            // The grid change goes through InvokeOnUiThread3, while the bar-item update and row
            // redraw run directly.
            InvokeOnUiThread3(() => documentsGrid.UnmarkReviewed(microbiologyResults));
            UpdateMicrobiologyBarItems(microbiologyResults);
            documentsGrid.RefreshRows();
            SplashHelper.CloseSplash(true);
        }
        //-----------------------------------------------------------------
        async void UnreviewOrderResults() {
            var grid = GetSelectedGridEntity();
            // Returning here comes before the splash is shown, so nothing is left locked when no
            // grid is selected.
            if (grid == null) { return; }
            var resultIds = grid.SelectedEntityIds.ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396752), false, false, ParentFormState.Locked);
            await RefreshResultsAsync(resultIds);
            var results = reviewOrders
                .SelectMany(order => order.Results)
                .Where(result => resultIds.Contains(result.Id))
                .ToList();
            InvokeOnUiThread3(() => grid.UnmarkReviewed(results));
            UpdateResultBarItems(grid, results);
            grid.RefreshRows();
            SplashHelper.CloseSplash(true);
        }
        //-----------------------------------------------------------------
        async void SelectCasesForOrders() {
            int[] orderIds = reviewGrid.GetRowIds().ToArray();
            // With no rows in the review grid, the picker is never opened.
            if (orderIds.Length == 0) { return; }
            CasesPickerResult pickerResult = await CaseHelper.SelectOrderCases(this, orderIds);
            // Orders are reloaded only when the picker is confirmed; cancelling leaves the grid as
            // it was.
            if (pickerResult.DialogResult == DialogResult.OK) {
                await ReloadReviewReleaseOrdersAsync(orderIds);
            }
        }
        //-----------------------------------------------------------------
        async void EnterResultsForSelectedOrders() {
            // Several selected rows of one order collapse to one id, e.g. rows for orders 5, 5 and
            // 7 give [5, 7].
            List<int> orderIds = GetSelectedGridEntity().GetSelectedRows<OrderResultDTO>().Select(result => result.OrderId).Distinct().ToList();
            if (!orderIds.Any()) { return; }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396789), false, false, ParentFormState.Locked);
            using (ResultEntryForm3 dialog = await AlphaMicrobiologyResultEntry.CreateAsync(orderIds, null, null, SelectionOptions.None)) {
                // The splash closes once the dialog is created, before the dialog is shown
                // modally.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
                await ReloadReviewReleaseOrdersAsync(orderIds);
            }
        }
        //-----------------------------------------------------------------
    }
    //--------------------------------------------------------------------------------------------
    //--------------------------------------------------------------------------------------------
} // end namespace
