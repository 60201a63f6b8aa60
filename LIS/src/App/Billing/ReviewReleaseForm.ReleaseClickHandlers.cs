/*
 * Event handlers for releasing, confirming and reviewing results on the review form. Each handler
 * reads selected ids from a grid, shows a splash that locks the form, and picks matching results
 * out of the shared reviewOrders collection. It then sets their released or reviewed flags inside
 * InvokeOnUiThread3, reloads the grid, refreshes affected orders where relevant, and closes the
 * splash.
 */
using System.Linq;
using System;
using System.Windows.Forms;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using DevExpress.XtraSplashScreen;

namespace App.Billing {
    internal partial class ReviewReleaseForm : ScannerForm {
        private async void ReleaseMicrobiologyResults_Click(object sender, EventArgs e) {
            var entityIds = documentsGrid.SelectedEntityIds.ToList();
            if (entityIds.Any()) {
                // Selected entity ids are narrowed to order ids here. An empty result exits before
                // the splash is shown, so nothing needs closing.
                var selectedIds = SelectOrdersToRelease(entityIds, false).ToList();
                if (selectedIds.Any()) {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396870), false, false, ParentFormState.Locked);
                    // Flattens microbiology results across every review order, keeping those whose
                    // OrderId is in the selection.
                    var microbiologyResults = reviewOrders.SelectMany(c => c.MicrobiologyResults).Where(c => selectedIds.Contains(c.OrderId)).ToList();
                    // The returned set of order ids decides which of the gathered results are
                    // marked released.
                    var selectedIdSet = await FindResultRowsAsync(microbiologyResults);
                    var released = microbiologyResults.Where(c => selectedIdSet.Contains(c.OrderId));
                    InvokeOnUiThread3(() => {
                        foreach (var result in microbiologyResults.Where(c => selectedIdSet.Contains(c.OrderId))) {
                            result.IsReleased = true;
                        }
                        documentsGrid.ReloadData();
                    });
                    // Order ids are derived from the released results and passed on so those
                    // review orders are reloaded.
                    var orderIds = GetUnreleasedMicrobiologyOrderIds(released);
                    await ReloadReviewReleaseOrdersAsync(orderIds.ToList());
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void ReleaseResults_Click(object sender, EventArgs e) {
            var grid = GetSelectedGridEntity();
            // Works on whichever grid is currently selected; with no grid the click does nothing.
            if (grid == null) {
                return;
            }
            var entityIds = grid.SelectedEntityIds.ToList();
            if (entityIds.Any()) {
                var selectedIds = ResolveReleaseRows(entityIds, false).ToList();
                if (selectedIds.Any()) {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396870), false, false, ParentFormState.Locked);
                    var orderResults = reviewOrders.SelectMany(c => c.Results).Where(c => selectedIds.Contains(c.OrderId)).ToList();
                    var selectedIdSet = await FindResultRowsAsync(orderResults);
                    // This query is deferred and runs twice: in the UI callback and again when
                    // passed to GetUnreleasedOrderIds. Its filter uses OrderId, not IsReleased, so
                    // both passes see the same results.
                    var ordersToRelease = orderResults.Where(c => selectedIdSet.Contains(c.OrderId));
                    InvokeOnUiThread3(() => {
                        foreach (var result in ordersToRelease) {
                            result.IsReleased = true;
                        }
                        grid.ReloadData();
                    });
                    var orderIds = GetUnreleasedOrderIds(ordersToRelease);
                    await ReloadReviewReleaseOrdersAsync(orderIds.ToList());
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void ConfirmRelease_Click(object sender, EventArgs e) {
            var orders = reviewGrid.GetRows().ToList();
            // Chooses between two confirmation texts by row count. With zero or one row the second
            // text is used.
            var confirmText = orders.Count > 1 ? ResourceStrings.GetString2(396826) : ResourceStrings.GetString2(6227);
            DialogResult answer = MessageDialogs.ShowMessage(() => Resources.ConfirmOrderReleaseMessage, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, confirmText);
            // Only a Yes answer starts the release check and shows the splash.
            if (answer == DialogResult.Yes) {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396831), false, false, ParentFormState.Locked);
                // Covers every row in the review grid, not only the selected ones.
                var selectionDone = await ReleaseCheckAsync(orders).ContinueWith(IsSelectionDone);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ReviewMicrobiology_Click(object sender, EventArgs e) {
            // These are result ids, matched against each result's Id below rather than its
            // OrderId.
            var resultIds = documentsGrid.SelectedEntityIds.ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396752), false, false, ParentFormState.Locked);
            using (var microbiologyServices = providerService.Create<MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.MicrobiologyResultServices>())
            {
                // The service call runs on the thread pool so the form stays responsive. The
                // service is disposed after the await completes.
                await System.Threading.Tasks.Task.Run(() => microbiologyServices.Review(resultIds));
            }
            var microbiologyResults = reviewOrders.SelectMany(c => c.MicrobiologyResults).Where(c => resultIds.Contains(c.Id)).ToList();
            InvokeOnUiThread3(() => {
                foreach (var result in microbiologyResults) {
                    result.IsReviewed = true;
                }
            });
            // Bar items are refreshed from the same results whose reviewed flag was just set.
            UpdateMicrobiologyBarItems(microbiologyResults);
            documentsGrid.ReloadData();
            SplashHelper.CloseSplash(true);
        }
    }
}
