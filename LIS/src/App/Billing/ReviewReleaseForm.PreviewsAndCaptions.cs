/*
 * Builds report preview entries from test and microbiology results and shows them as a PDF preview
 * behind a splash screen. It also formats status, yes/no and comment texts, and keeps tab captions
 * in step with the number of selected rows. It handles the order actions: opening documents,
 * removing orders and queuing rows to load. Small nested helpers each hold one value (a category,
 * an id set or an order) and expose a method that is passed straight to LINQ as a delegate.
 * LoadReviewReleaseOrders loads orders for a set of ids, fetches their final results and attaches
 * each result to its order by OrderId.
 */
using System.Collections.Generic;
using System.Linq;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

using LIS.Express.Core;
using LIS.Express.Helpers;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        #region Preview Results

        /// <summary>
        /// Turns a test result into a preview entry of the given report category.
        /// </summary>
        private sealed class OrderResultMapper
        {
            /// <summary>
            /// Copied into every config this mapper produces, so it must be set before
            /// CreatePreviewConfig is used.
            /// </summary>
            public ReportCategory Category;

            internal TestPreviewResultConfig CreatePreviewConfig(OrderResultDTO result)
            {
                // Test results carry both OrderId and TestId, so each result yields a preview
                // entry for a single test.
                return new TestPreviewResultConfig { Category = Category, OrderId = result.OrderId, TestId = result.TestId };
            }
        }

        /// <summary>
        /// Turns a microbiology order result into a preview entry of the given report category.
        /// </summary>
        private sealed class MicrobiologyPreviewBuilder
        {
            public ReportCategory Category;

            internal TestPreviewResultConfig CreatePreviewConfig(OrderMicrobiologyResultDTO result)
            {
                // Only OrderId is set here, with no TestId, so the entry identifies the order's
                // microbiology as a whole rather than one test.
                return new TestPreviewResultConfig { Category = Category, OrderId = result.OrderId };
            }
        }

        /// <summary>
        /// Holds a set of ids so that a membership check can be handed to Where; Contains walks Ids
        /// for every order checked, so the cost grows with ids times orders.
        /// </summary>
        private sealed class IdFilter
        {
            public IEnumerable<int> Ids;

            internal bool MatchesIds(ReviewReleaseOrderDTO order)
            {
                return Ids.Contains(order.Id);
            }
        }

        /// <summary>
        /// Matches results to the review order they belong to.
        /// </summary>
        private sealed class OrderMatcher
        {
            /// <summary>
            /// Must be assigned before either match method runs, because both read Order.Id.
            /// </summary>
            public ReviewReleaseOrderDTO Order;

            internal bool MatchesMicrobiologyOrder(OrderMicrobiologyResultDTO result)
            {
                return result.OrderId == Order.Id;
            }

            internal bool MatchesResultOrder(OrderResultDTO result)
            {
                return result.OrderId == Order.Id;
            }
        }


        /// <summary>
        /// Each result maps to one config with the same category, so two results with category C
        /// give two configs, both marked C.
        /// </summary>
        private List<TestPreviewResultConfig> BuildTestPreviewResults(List<OrderResultDTO> results, ReportCategory category)
        {
            OrderResultMapper mapper = new OrderResultMapper { Category = category };
            return results.Select(mapper.CreatePreviewConfig).ToList();
        }

        /// <summary>
        /// Microbiology overload of the test-result builder above; it differs only in leaving
        /// TestId unset.
        /// </summary>
        private List<TestPreviewResultConfig> BuildTestPreviewResults(List<OrderMicrobiologyResultDTO> results, ReportCategory category)
        {
            MicrobiologyPreviewBuilder builder = new MicrobiologyPreviewBuilder { Category = category };
            return results.Select(builder.CreatePreviewConfig).ToList();
        }

        private void PreviewResultsReport(IEnumerable<OrderResultDTO> orderResults)
        {
            // The splash locks the parent form while the report is being built.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);

            // Select is lazy, so the delegate runs only when the report factory enumerates
            // configs.
            IEnumerable<IPreviewResultConfig> configs = orderResults.Select(DelegateCache.Instance.CreateResultTestPreviewConfig);

            using (var report = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(configs, ReportTypeEnum.PreviewResults, ReportFormat.Pdf, null, null, null))
            {
                // The splash is closed before the dialog call, so it does not sit over the
                // preview; the report is disposed when the using block ends, after that call
                // returns.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }

        /// <summary>
        /// Follows the same splash, build and show sequence as PreviewResultsReport, using the
        /// microbiology config delegate instead.
        /// </summary>
        private void PreviewMicrobiologyReport(IEnumerable<OrderMicrobiologyResultDTO> microbiologyResults)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);

            IEnumerable<IPreviewResultConfig> configs = microbiologyResults.Select(DelegateCache.Instance.CreateMicroTestPreviewConfig);

            using (var report = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(configs, ReportTypeEnum.PreviewResults, ReportFormat.Pdf, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }

        #endregion

        #region Texts

        private string GetTestStatusText(TestStatus status)
        {
            // Released gets its own resource text; every other status falls back to the enum
            // helper's text.
            if (status == TestStatus.Released)
                return ResourceStrings.GetString2(210199);

            return EnumHelper.ValueToString<TestStatus>(status, true);
        }

        private string GetYesNoText(bool value)
        {
            return value ? ResourceStrings.GetString2(192428) : ResourceStrings.GetString2(192423);
        }

        private string GetOrderCommentText(string comment)
        {
            // Returns a fixed label, not the comment itself, so the label appears only when a
            // comment exists; null or empty gives an empty string.
            if (string.IsNullOrEmpty(comment))
                return string.Empty;

            return LIS.Properties.Resources.ResultEntryOrderComment;
        }

        private string GetResultCommentText(string comment)
        {
            // Follows the same rule as GetOrderCommentText, but with the result-comment label.
            if (string.IsNullOrEmpty(comment))
                return string.Empty;

            return LIS.Properties.Resources.ResultEntryResultComment;
        }

        #endregion

        #region Tab Captions

        private void UpdateOrdersTabCaption(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            // The caption pattern shared by these handlers: with rows selected, the format string
            // receives the base caption and the count; with zero rows, the plain caption is shown.
            int rowCount = e.RowCount;
            string caption = ResourceStrings.GetString2(187458);
            casesTabPage.Text = rowCount > 0 ? string.Format(ResourceStrings.GetString2(210216), caption, rowCount) : caption;
            // After the caption changes, the result bar items are refreshed from this grid and its
            // rows.
            UpdateResultBarItems(casesGrid, orderResultsPrimary.GetRows());
        }

        private void UpdateMicrobiologyTabCaption(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            string caption = ResourceStrings.GetString2(210237);
            microbiologyTabPage.Text = rowCount > 0 ? string.Format(ResourceStrings.GetString2(210216), caption, rowCount) : caption;
            UpdateResultBarItems(editorC, orderResultsQuinary.GetRows());
        }

        private void UpdateDocumentsTabCaption(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            string caption = ResourceStrings.GetString2(16057);
            pageE.Text = rowCount > 0 ? string.Format(ResourceStrings.GetString2(210216), caption, rowCount) : caption;
            // The caption goes to pageE, while the rows come from casesLoader.
            UpdateResultBarItems(editorE, casesLoader.GetRows());
        }

        private void UpdateSummaryCaption(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            string caption = ResourceStrings.GetString2(210274);
            pageF.Text = rowCount > 0 ? string.Format(ResourceStrings.GetString2(210216), caption, rowCount) : caption;
            // The caption goes to pageF, while the rows come from documentsLoader.
            UpdateResultBarItems(editorF, documentsLoader.GetRows());
        }

        private void UpdateNotesTabCaption(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            string caption = ResourceStrings.GetString2(16960);
            editResultsTabPage.Text = rowCount > 0 ? string.Format(ResourceStrings.GetString2(210216), caption, rowCount) : caption;
            UpdateResultBarItems(editResultsGrid, editResultsLoader.GetRows());
        }

        private void UpdateSelectedCountCaption(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            string caption = ResourceStrings.GetString2(17059);
            documentsTabPage.Text = rowCount > 0 ? string.Format(ResourceStrings.GetString2(210216), caption, rowCount) : caption;
            // Unlike the other caption handlers, this one refreshes the microbiology bar items,
            // passing rows only and no grid.
            UpdateMicrobiologyBarItems(microbiologyGrid.GetRows());
        }

        #endregion

        #region Orders

        private void OpenSelectedDocuments(object sender, ItemClickEventArgs e)
        {
            List<int> orderIds = reviewGrid.GetRowIds().ToList();
            // Nothing happens when no row is selected.
            if (!orderIds.Any())
                return;

            ExpressDocumentHelper.SelectOrdersDocuments(orderIds, this, null);
        }

        private void RemoveSelectedOrders(object sender, ItemClickEventArgs e)
        {
            // The ids of the selected review rows become the filter for the orders to remove.
            IdFilter filter = new IdFilter { Ids = reviewGrid.GetRowIds() };

            // ToList fixes the set of matches before any id is removed; only releasedOrderIds is
            // changed, not reviewOrders itself.
            foreach (ReviewReleaseOrderDTO order in reviewOrders.Where(filter.MatchesIds).ToList())
            {
                releasedOrderIds.Remove(order.Id);
            }

            // The grid is redrawn at once, and a reload of the orders is queued after it.
            RefreshGrid();
            QueueRefreshOrders();
        }

        private void LoadSelectedOrderIds(object sender, VirtualServerModeRowsTaskResult e)
        {
            List<int> orderIds = new List<int>();
            // Only rows that are ReviewReleaseOrderDTO contribute ids; rows of any other type are
            // skipped.
            foreach (object row in e.Rows)
            {
                if (row is ReviewReleaseOrderDTO order)
                    orderIds.Add(order.Id);
            }

            // Every id collected in this batch is handed to the load manager in one call.
            loadManager.AddToLoad(orderIds);
        }

        private IEnumerable<ReviewReleaseOrderDTO> LoadReviewReleaseOrders(IEnumerable<int> ids)
        {
            // The ids are materialized once, so the same list goes to all three service calls.
            List<int> orderIds = ids.ToList();
            List<ReviewReleaseOrderDTO> orders = massReviewReleaseService.LoadOrderXtraInfo(orderIds).ToList();

            // Only results that pass the final-status checks are kept, for both microbiology and
            // test results.
            List<OrderMicrobiologyResultDTO> microbiologyResults = inquiryService.GetMicroResult(orderIds)
                .Where(DelegateCache.Instance.IsMicroStatusFinal).ToList();
            List<OrderResultDTO> results = inquiryService.GetResult(orderIds)
                .Where(DelegateCache.Instance.IsResultStatusFinal).ToList();

            // Every order gets fresh lists, empty when it has no results; results whose OrderId
            // matches no loaded order are dropped.
            foreach (ReviewReleaseOrderDTO order in orders)
            {
                OrderMatcher matcher = new OrderMatcher { Order = order };
                // Each order's matching scans the full result lists, so the work grows with orders
                // times results.
                order.MicrobiologyResults = microbiologyResults.Where(matcher.MatchesMicrobiologyOrder).ToList();
                order.Results = results.Where(matcher.MatchesResultOrder).ToList();
            }

            return orders;
        }

        #endregion
    }
}
