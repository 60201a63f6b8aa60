/*
 * Three handlers share one pattern: take the distinct order ids from a grid, show a splash while a
 * result-entry dialog is built asynchronously, close the splash, show the dialog modally, then
 * reload those orders. A fourth handler reloads only the order selected in the review grid.
 */
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing {
    internal partial class ReviewReleaseForm : ScannerForm {
        private async void OnMicrobiologyNotify(object sender, EventArgs e) {
            // Distinct passes an order with several rows once. An empty list returns before any
            // splash is shown.
            List<int> ids = microbiologyGrid.GetRows().Select(r => r.OrderId).Distinct().ToList();
            if (!ids.Any())
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396789), false, false, ParentFormState.Unlocked);
            using (ResultEntryForm3 dialog = await MicrobiologyResultsGrid.CreateAsync(ids, null, null, SelectionOptions.None)) {
                // The splash closes once the dialog is built and before it is shown, so it does
                // not cover the modal window.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
                // This runs only after the modal dialog returns, whatever the user chose, so the
                // grid shows any edits made in it.
                await ReloadReviewReleaseOrdersAsync(ids);
            }
        }

        private async void OnReloadOrderPage(object sender, EventArgs e) {
            // Single throws unless exactly one row id is selected.
            int selectedOrderId = reviewGrid.GetRowIds().Single<int>();
            await ReloadReviewReleaseOrdersAsync(new[] { selectedOrderId });
        }

        private async void OnOrderNotify(object sender, EventArgs e) {
            List<int> ids = editResultsLoader.GetRows().Select(r => r.OrderId).Distinct().ToList();
            if (!ids.Any())
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396789), false, false, ParentFormState.Unlocked);
            // Same flow as the microbiology handler, using a different dialog factory and source
            // grid.
            using (ResultEntryForm3 dialog = await AdditionalFeesForm.CreateAsync(ids, null, null, SelectionOptions.None)) {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
                await ReloadReviewReleaseOrdersAsync(ids);
            }
        }

        private async void OnOrderResultNotify(object sender, EventArgs e) {
            List<int> ids = orderResultsPrimary.GetRows().Select(r => r.OrderId).Distinct().ToList();
            if (!ids.Any())
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396789), false, false, ParentFormState.Unlocked);
            // Same flow again, using the primary order-results grid.
            using (ResultEntryForm3 dialog = await ResultEntryForm.CreateAsync(ids, null, null, SelectionOptions.None)) {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
                await ReloadReviewReleaseOrdersAsync(ids);
            }
        }
    }
}
