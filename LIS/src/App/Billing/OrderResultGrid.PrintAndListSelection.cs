/*
 * Prints reports from the order and result grids, and keeps the tab captions and toolbar items in
 * step with each grid's rows when its selection changes. The print handlers build a list of ids
 * from a grid, then either build the report directly or pass the ids to ShowTestReport. Both
 * report paths show a locked splash, create the report through ReportFactory, and close the splash
 * once the report is built and before the dialog opens. If building fails, the catch closes the
 * splash and rethrows the exception. The remaining members turn values into display text and
 * remove selected orders from the tracked set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig;

namespace App.Billing
{
    internal partial class OrderResultGrid
    {
        #region Report Actions
        private void OnGridPrint(Dictionary<string, object> parameters)
        {
            // Only the rows selected in mainGridLoader are printed. With no selection the method
            // returns before any splash is shown, so the user sees nothing.
            List<int> orderIds = mainGridLoader.GetRowIds().ToList();
            if (!orderIds.Any()) return; //No order selected

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            try
            {
                // Unlike ShowTestReport, the order ids go straight to the factory without a config
                // wrapper. The using block disposes the report once the tracked dialog returns.
                using (var report = ReportFactory.Instance.CreateReport(orderIds, ReportTypeEnum.OrderDocuments, ReportFormat.Express, null, null, null))
                {
                    // The splash is closed before the dialog is shown. The catch block closes it
                    // too, so it does not stay open whichever way this block ends.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this);
                }
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
        }

        private void PrintReleasedResults(Dictionary<string, object> parameters)
        {
            List<int> ids = releasedResults.GetRowIds().ToList();
            // If nothing is selected, every row in the grid is printed. For example, with 0 of 5
            // rows selected, all 5 ids go to the report. There is no early return here, so an
            // empty grid still reaches ShowTestReport with an empty list.
            if (!ids.Any())
                ids = releasedResults.GetRows().Select(x => x.Id).ToList();
            ShowTestReport(ids, parameters);
        }

        private void PrintValidatedResults(Dictionary<string, object> parameters)
        {
            // Uses the same rule as PrintReleasedResults: the selection first, then every row of
            // validatedResults.
            List<int> ids = validatedResults.GetRowIds().ToList();
            if (!ids.Any())
                ids = validatedResults.GetRows().Select(x => x.Id).ToList();
            ShowTestReport(ids, parameters);
        }

        private void PrintAmendedResults(Dictionary<string, object> parameters)
        {
            List<int> ids = amendedResults.GetRowIds().ToList();
            if (!ids.Any())
                ids = amendedResults.GetRows().Select(x => x.Id).ToList();
            ShowTestReport(ids, parameters);
        }

        private void PrintPendingResults(Dictionary<string, object> parameters)
        {
            List<int> ids = pendingResults.GetRowIds().ToList();
            if (!ids.Any())
                ids = pendingResults.GetRows().Select(x => x.Id).ToList();
            ShowTestReport(ids, parameters);
        }

        private void PrintReviewedResults(Dictionary<string, object> parameters)
        {
            List<int> ids = reviewedResults.GetRowIds().ToList();
            if (!ids.Any())
                ids = reviewedResults.GetRows().Select(x => x.Id).ToList();
            ShowTestReport(ids, parameters);
        }

        private void PrintMicrobiologyResults(Dictionary<string, object> parameters)
        {
            // Uses the same rule for microbiologyResults. The report type is also OrderDocuments,
            // built through the shared ShowTestReport path.
            List<int> ids = microbiologyResults.GetRowIds().ToList();
            if (!ids.Any())
                ids = microbiologyResults.GetRows().Select(x => x.Id).ToList();
            ShowTestReport(ids, parameters);
        }

        private void PrintArchivedResults(Dictionary<string, object> parameters)
        {
            List<int> ids = archivedResults.GetRowIds().ToList();
            if (!ids.Any())
                ids = archivedResults.GetRows().Select(x => x.Id).ToList();
            ShowTestReport(ids, parameters);
        }

        private void ShowTestReport(IEnumerable<int> testIds, Dictionary<string, object> parameters)
        {
            // The splash is shown before the config exists, so any exception after this point
            // reaches the catch block, which closes it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            // All the ids go into a single InquiryTestReportConfig, so they produce one report
            // rather than one report per test.
            var reportConfigs = new[] { new InquiryTestReportConfig() { TestIds = testIds } };
            try
            {
                using (var report = ReportFactory.Instance.CreateReport(reportConfigs, ReportTypeEnum.OrderDocuments, ReportFormat.Express, null, null, null))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this);
                }
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
        }
        #endregion

        private string GetDescription(TestStatus s)
        {
            // Authorised is the only status given a resource string. Every other named case calls
            // EnumHelper.ValueToString with the same arguments as the default branch, so it
            // produces the same text.
            switch (s)
            {
                case TestStatus.Validated:
                    return EnumHelper.ValueToString(TestStatus.Validated, true);

                case TestStatus.PartialyValidated:
                    return EnumHelper.ValueToString(TestStatus.PartialyValidated, true);

                case TestStatus.Rework:
                    return EnumHelper.ValueToString(TestStatus.Rework, true);

                case TestStatus.Authorised:
                    return ResourceStrings.GetString2(210199);

                default:
                    return EnumHelper.ValueToString(s, true);
            }
        }

        #region ListSelected
        private void gridWorkListAll_ListSelected(object sender, RowselectedEventArgs e)
        {
            var workListDTOs = e.ListDto?.Cast<OrderResultDTO>().ToList() ?? new List<OrderResultDTO>();
            int orderCount = e.RowCount;
            // The caption shows a count only when rows exist. For example, RowCount 3 gives "All
            // (3)" and 0 gives plain "All".
            callOrdersTabPage.Text = orderCount > 0 ? String.Format("{0} ({1})", "All", orderCount) : "All";
            // Update the HL7 tab visibility..
            bool showHL7Result = orderCount >= 1 && workListDTOs.GroupBy(x => x.OrderId).Count() == 1;
            // The HL7 item on reviewedResults is shown only when every row in ListDto has the same
            // OrderId. OrderIds 7,7 form one group and show it; 7,8 form two groups and hide it. A
            // null ListDto becomes an empty list with zero groups, so the item is hidden.
            reviewedResults.SetBarItemVisibility(showHL7Result ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never, new[] { "OrderHL7Results" });
        }

        private void pendingResults_ListSelected(object sender, RowselectedEventArgs e)
        {
            int orderCount = e.RowCount;
            // Each handler below follows the same pattern. It sets a tab caption, with the row
            // count when RowCount is above 0. It then refreshes a grid's bar items from every row
            // of a result list, not just the selection. The tab and grid paired with each list are
            // fixed in each handler.
            generalTabPage.Text = orderCount > 0 ? String.Format("{0} ({1})", ResourceStrings.GetString2(187458), orderCount) : ResourceStrings.GetString2(187458);
            UpdateOrderBarItems(generalResultsGrid, pendingResults.GetRows());
        }

        private void archivedResults_ListSelected(object sender, RowselectedEventArgs e)
        {
            int orderCount = e.RowCount;
            toxicologyTabPage.Text = orderCount > 0 ? String.Format("{0} ({1})", ResourceStrings.GetString2(210237), orderCount) : ResourceStrings.GetString2(210237);
            UpdateOrderBarItems(toxicologyGrid, archivedResults.GetRows());
        }

        private void validatedResults_ListSelected(object sender, RowselectedEventArgs e)
        {
            int orderCount = e.RowCount;
            standardTestsTabPage.Text = orderCount > 0 ? String.Format("{0} ({1})", ResourceStrings.GetString2(16057), orderCount) : ResourceStrings.GetString2(16057);
            UpdateOrderBarItems(standardTestsGrid, validatedResults.GetRows());
        }

        private void amendedResults_ListSelected(object sender, RowselectedEventArgs e)
        {
            int orderCount = e.RowCount;
            pathologyTabPage.Text = orderCount > 0 ? String.Format("{0} ({1})", ResourceStrings.GetString2(210274), orderCount) : ResourceStrings.GetString2(210274);
            UpdateOrderBarItems(pathologyGrid, amendedResults.GetRows());
        }

        private void releasedResults_ListSelected(object sender, RowselectedEventArgs e)
        {
            int orderCount = e.RowCount;
            pendingResultsTabPage.Text = orderCount > 0 ? String.Format("{0} ({1})", ResourceStrings.GetString2(16960), orderCount) : ResourceStrings.GetString2(16960);
            UpdateOrderBarItems(pendingResultsGrid, releasedResults.GetRows());
        }

        private void microbiologyResults_ListSelected(object sender, RowselectedEventArgs e)
        {
            int orderCount = e.RowCount;
            microbiologyTabPage.Text = orderCount > 0 ? String.Format("{0} ({1})", ResourceStrings.GetString2(17059), orderCount) : ResourceStrings.GetString2(17059);
            // Microbiology uses its own bar item update, which takes only the rows and no grid.
            UpdateMicrobiologyBarItems(microbiologyResults.GetRows());
        }
        #endregion

        private string GetBooleanText(bool value)
        {
            // False and true each map to a fixed resource string.
            if (!value) return ResourceStrings.GetString2(192423);
            return ResourceStrings.GetString2(192428);
        }

        private void btn_Action_PrintMicrobiologyAndSerologyLabels_ItemClick(object sender, ItemClickEventArgs e)
        {
            var ids = mainGridLoader.GetRowIds().ToList();
            // Returns without action when no order rows are selected. Otherwise the selected ids
            // go to the document selection helper, with this form passed as its owner.
            if (!ids.Any()) return;
            LIS.Express.Helpers.ExpressDocumentHelper.SelectOrdersDocuments(ids, this, null);
        }

        private string GetOrderCommentUrl(string comment)
        {
            // A null or empty comment gives an empty string. Any other comment returns the same
            // fixed resource value, whatever its text.
            if (string.IsNullOrEmpty(comment)) return string.Empty;
            return Resources.ResultEntryOrderComment;
        }
        private string GetResultCommentUrl(string comment)
        {
            // Same rule as GetOrderCommentUrl, but with the result-comment resource.
            if (string.IsNullOrEmpty(comment)) return string.Empty;
            return Resources.ResultEntryResultComment;
        }

        private void btn_Action_RemoveSelectedOrders_ItemClick(object sender, ItemClickEventArgs e)
        {
            var orderIds = mainGridLoader.GetRowIds();
            // Only selected ids that match an order in orders are removed. ToList collects the
            // matches before the loop starts removing entries from selectedOrderIds.
            foreach (OrderDTO order in orders.Where(x => orderIds.Contains(x.Id)).ToList())
                selectedOrderIds.Remove(order.Id);

            // The grid is refreshed after the removals, then RunOnUiThread is called, in that
            // order.
            RefreshGridView();
            RunOnUiThread();
        }
    }
}
