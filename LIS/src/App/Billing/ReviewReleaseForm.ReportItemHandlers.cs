using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    /// <summary>
    /// Toolbar handlers of the result grids. The first item reviews, the second takes the review
    /// back, the third releases and the fourth previews the selected results (see the enabling
    /// rules in UpdateResultBarItems and UpdateMicrobiologyBarItems).
    /// </summary>
    internal partial class ReviewReleaseForm : ScannerForm
    {
        // First item of the result grids: review the selected results.
        private void OnReportItemSevenClick(object sender, ItemClickEventArgs e) => LoadReleaseOrders();

        // Second item of the result grids: take the review back.
        private void OnReportItemNineClick(object sender, ItemClickEventArgs e) => UnreviewOrderResults();

        // Third item of the result grids: release the orders of the selected results.
        private void OnReportItemElevenClick(object sender, ItemClickEventArgs e)
        {
            var grid = GetSelectedGridEntity();
            if (grid == null) { return; }
            ReleaseResultOrders(grid.GetSelectedRows<OrderResultDTO>().Select(result => result.OrderId).Distinct().ToList());
        }

        // Fourth item of the result grids: preview the selected results.
        private void OnReportItemOneClick(object sender, ItemClickEventArgs e) => PreviewSelectedResults();

        private void OnReportItemTwoClick(object sender, ItemClickEventArgs e) => PreviewSelectedResults();

        private void OnReportItemThreeClick(object sender, ItemClickEventArgs e) => PreviewSelectedResults();

        private void OnReportItemFourClick(object sender, ItemClickEventArgs e) => PreviewSelectedResults();

        private void OnReportItemFiveClick(object sender, ItemClickEventArgs e) => PreviewSelectedResults();

        // Microbiology grid: review, take the review back, release, preview.
        private void OnReportItemEightClick(object sender, ItemClickEventArgs e) => LoadReleaseOrders();

        private void OnReportItemTenClick(object sender, ItemClickEventArgs e) => UnreviewMicrobiologyResults();

        private void OnReportItemTwelveClick(object sender, ItemClickEventArgs e) =>
            ReleaseResultOrders(documentsGrid.GetSelectedRows<OrderMicrobiologyResultDTO>().Select(result => result.OrderId).Distinct().ToList());

        private void OnReportItemSixClick(object sender, ItemClickEventArgs e) =>
            PreviewMicrobiologyReport(documentsGrid.GetSelectedRows<OrderMicrobiologyResultDTO>());

        // Order grid items.
        private void PrintResultsItemClick(object sender, ItemClickEventArgs e) => PrintPendingOrderPreviews(null);

        private void OnReleaseAllItemClick(object sender, ItemClickEventArgs e) =>
            ReleaseResultOrders(reviewGrid.GetVisibleRows().Select(order => order.Id).ToList());

        private void ExportSelectedOrdersItemClick(object sender, ItemClickEventArgs e) => SelectCasesForOrders();

        private void PreviewSelectedResults()
        {
            var grid = GetSelectedGridEntity();
            if (grid == null) { return; }
            var results = grid.GetSelectedRows<OrderResultDTO>();
            if (!results.Any()) { return; }
            PreviewResultsReport(results);
        }

        private async void ReleaseResultOrders(List<int> orderIds)
        {
            if (!orderIds.Any()) { return; }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(396831), false, false, ParentFormState.Locked);
            await ReleaseOrdersAsync(orderIds);
            await ReloadReviewReleaseOrdersAsync(orderIds);
            SplashHelper.CloseSplash(true);
        }
    }
}
