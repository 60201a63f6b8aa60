/*
 * Loads, sorts and shows order results for review and release in the form's grids and result tabs.
 * Orders picked in the search dialog are added to releasedOrderIds up to a fixed cap of 5000, and
 * the review grid is then refreshed. When loadManager reports processed orders,
 * OnReviewOrdersProcessed hands PopulateResultGrids to InvokeOnUiThread3, which splits the results
 * into six tabs. ResetView clears the tabs and queues BindResultGrids. Dispose unhooks the
 * loadManager handler and releases the services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Forms.Orders;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        #region Private methods

        /// <summary>
        ///  Captures the change after triggered from the watcher.
        /// </summary>
        /// <param name="sender">the sender of the event.</param>
        /// <param name="orders">Orders in the current grid.</param>
        private void OnReviewOrdersProcessed(object sender, IEnumerable<ReviewReleaseOrderDTO> orders)
        {
            // The local function captures orders, so the sequence is enumerated into a list only
            // when InvokeOnUiThread3 runs the action.
            void Action() =>
                PopulateResultGrids(orders.ToList());

            InvokeOnUiThread3(Action);
        }

        private void ApplyToolbarState(bool showByTestPanel, bool isReleaseViewVisible)
        {
            // The first flag shows or hides a group of six review-grid columns together.
            reviewGrid.SetColumnsVisibility(showByTestPanel, new[]
            {
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(210336),
                ResourceStrings.GetString2(210373),
                ResourceStrings.GetString2(210420),
                ResourceStrings.GetString2(210158),
                ResourceStrings.GetString2(210469)
            });

            reviewGrid.SetColumnsVisibility(isReleaseViewVisible, new[] { ResourceStrings.GetString2(210516) });

            // This column is shown only while reviewOrders holds at least one item.
            reviewGrid.SetColumnsVisibility(reviewOrders.Any(), new[]
            {
                ResourceStrings.GetString2(210561)
            });
        }

        private void HideResultPages()
        {
            // Hides all six result tabs and then clears their grids and editors, so no rows from
            // earlier orders stay behind.
            casesTabPage.PageVisible = false;
            editResultsTabPage.PageVisible = false;
            documentsTabPage.PageVisible = false;
            microbiologyTabPage.PageVisible = false;
            pageE.PageVisible = false;
            pageF.PageVisible = false;

            documentsGrid.Clear();
            editorC.Clear();          
            editorE.Clear();
            editorF.Clear();
            casesGrid.Clear();
            editResultsGrid.Clear();
        }

        /// <summary>
        /// Shows the Order search dialog.
        /// </summary>
        /// <param name="sender">the sender of the event.</param>
        /// <param name="e">Event Arguments.</param>
        private void OnSelectOrdersClicked(object sender, EventArgs e)
        {
            // The splash screen stays up while the search dialog is built and is closed before the
            // dialog opens, so it does not cover it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            // The default search range runs from midnight 90 days ago to 23:59 today.
            var dateTimeArg = new DateTimeArgs
            {
                OrderDateConfiguration = new DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today - TimeSpan.FromDays(90),
                    EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59)
                },
            };

            // The same five statuses are both offered and preselected in the search dialog.
            var orderStatusArg = new OrderStatusArgs
            {
                Visible = OrderStatus.Held | OrderStatus.Results | OrderStatus.Partial | OrderStatus.Final | OrderStatus.Released,
                Checked = OrderStatus.Held | OrderStatus.Results | OrderStatus.Partial | OrderStatus.Final | OrderStatus.Released
            };
            // The using declaration disposes the dialog when the method ends, after its
            // SelectedOrderIds have been read.
            using var d = new OrderEntryForm2(orderStatusArg, BillingStatus.All, BillingType.All, TestType.All, OrderSearchFilter.None, false, dateTimeArg,
                null, null, PermissionFlags2.FullAccess, null);
            SplashHelper.CloseSplash(true);

            var result = WinFormsHelpers.ShowDialogTracked(d, this);

            var currentOrderIds = d.SelectedOrderIds.ToArray();
            // Except drops IDs that are already loaded and also removes duplicates from the
            // selection.
            var tempOrderIds = currentOrderIds.Except(releasedOrderIds).ToList();

            // An empty selection ends the method, whatever the dialog returned.
            if (!currentOrderIds.Any()) return;

            var maxRecordToLoad = GetMaxSelectionCount();
            // If more IDs are already loaded than the cap allows, this is negative, and Take then
            // yields nothing.
            var remainingRecordToLoad = maxRecordToLoad - releasedOrderIds.Count;

            // The warning only informs the user, and loading goes on with the truncated set. For
            // example, with 4990 IDs loaded and 20 new ones, 10 are added.
            if (remainingRecordToLoad < tempOrderIds.Count)
            {
                var msg = string.Format(Resources.ResultEntryAlertLoadOrderRestrictionFormat, maxRecordToLoad);
                MessageDialogs.ShowMessage(msg, ReviewStage.Draft, MessageBoxButtons.OK, Resources.Warning_f, this);
            }

            var orderIdsToAdd = tempOrderIds.Take(remainingRecordToLoad);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            foreach (var orderId in orderIdsToAdd)
            {
                releasedOrderIds.Add(orderId);
            }

            // The grid view re-reads its data after the ID list has changed.
            RefreshGrid();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Refreshes the order grid data.
        /// </summary>
        private void RefreshGrid()
        {
            reviewGrid.GetGridView().RefreshData();
        }

        /// <summary>
        /// Max number of Orders to load.
        /// </summary>
        /// <returns>Maximum number of orders.</returns>
        private int GetMaxSelectionCount()
        {
            // Fixed cap on the total number of loaded orders, checked in OnSelectOrdersClicked.
            return 5000;
        }

        /// <summary>
        /// Reloads the Data within Order Review Release.
        /// </summary>
        private void PopulateResultGrids(IList<ReviewReleaseOrderDTO> orders)
        {
            // This flattens the results of every order. The query is deferred and is enumerated
            // once by the ToList below.
            var allTestResultForReview = orders.SelectMany(x => x.Results);
            // Every result is kept: reportable ones feed the working tabs, non-reportable
            // (suppressed) ones the suppressed tab.
            var tempTestResult = allTestResultForReview.ToList();

            // The review tab takes reportable results that are not yet reviewed.
            var forReviewTestResults = tempTestResult.Where(x => x.IsReportable && !x.Reviewed).ToList();

            // A result goes to release only when it is reviewed, not yet released and has no flag.
            // Any flag sends it to the discrepancy tab instead, whatever its state.
            var forReleaseTestResults = tempTestResult.Where(x => x.IsReportable && x.Reviewed && !x.Released &&
                        string.IsNullOrEmpty(x.Flag)).ToList();

            // The review state is not checked here, so an unreviewed result with a flag appears
            // in both the review and discrepancy tabs.
            var discrapancyTestResults = tempTestResult.Where(x => x.IsReportable && !string.IsNullOrEmpty(x.Flag)).ToList();


            var suppressedOrCancelledTestResults = tempTestResult.Where(x => !x.IsReportable).ToList();

            // IsPendingTest is applied without a reportable check, so a result can show here and
            // in another tab as well.
            var pendingTestResults = tempTestResult.Where(IsPendingTest).ToList();

            // Microbiology results are not filtered, and every one of them goes to the documents
            // tab.
            var reviewReleaseMicroBioTestResult = orders.SelectMany(x => x.MicrobiologyResults);
            var forReviewMicroBioTestResults = reviewReleaseMicroBioTestResult.ToList();

            // Each tab is visible only when its list has at least one result.
            casesTabPage.PageVisible = forReviewTestResults.Any();
            editResultsTabPage.PageVisible = forReleaseTestResults.Any();
            documentsTabPage.PageVisible = forReviewMicroBioTestResults.Any();
            microbiologyTabPage.PageVisible = discrapancyTestResults.Any();
            pageE.PageVisible = suppressedOrCancelledTestResults.Any();
            pageF.PageVisible = pendingTestResults.Any();


            // Each block binds its list and turns off new-row entry and selection on the matching
            // grid. An empty list skips its block, because its tab is already hidden.
            if (forReviewTestResults.Any())
            {
                orderResultsPrimary.BindRows(forReviewTestResults);
                casesGrid.AllowAddNewRow(false);
                casesGrid.UnSelectAllRow();
            }


            if (forReviewMicroBioTestResults.Any())
            {
                microbiologyGrid.BindRows(forReviewMicroBioTestResults);
                documentsGrid.AllowAddNewRow(false);
                documentsGrid.UnSelectAllRow();
            }

            if (forReleaseTestResults.Any())
            {
                editResultsLoader.BindRows(forReleaseTestResults);
                editResultsGrid.AllowAddNewRow(false);
                editResultsGrid.UnSelectAllRow();
            }

            if (discrapancyTestResults.Any())
            {
                orderResultsQuinary.BindRows(discrapancyTestResults);
                editorC.AllowAddNewRow(false);
                editorC.UnSelectAllRow();
            }

            if (suppressedOrCancelledTestResults.Any())
            {
                casesLoader.BindRows(suppressedOrCancelledTestResults);
                editorE.AllowAddNewRow(false);
                editorE.UnSelectAllRow();
            }

            if (pendingTestResults.Any())
            {
                documentsLoader.BindRows(pendingTestResults);
                editorF.AllowAddNewRow(false);
                editorF.UnSelectAllRow();
            }
        }

        private void QueueRefreshOrders()
        {
            // BindResultGrids runs through InvokeOnUiThread3, the same path the processed-orders
            // handler uses.
            InvokeOnUiThread3(BindResultGrids);
        }

        /// <summary>
        /// Clears the order selection, then hides and empties the result tabs, and only then queues
        /// a rebind, so the new data is bound into clean tabs.
        /// </summary>
        private void ResetView()
        {
            orderEditEntity.UnSelectAllRow();
            HideResultPages();
            QueueRefreshOrders();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes a second Dispose call skip the cleanup, while base.Dispose
            // still runs on every call.
            if (!disposed && disposing)
            {
                disposed = true;
                components?.Dispose();
                // Cancellation is signalled and the handler is unhooked before loadManager is
                // disposed, so it cannot call OnReviewOrdersProcessed on a form that is being torn
                // down.
                cancellation.Cancel();
                loadManager.OnProcess -= OnReviewOrdersProcessed;
                loadManager.Dispose();
                orderEditEntity.Dispose();
                inquiryService?.Dispose();
                massReviewReleaseService?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
