/*
 * Connects the inquiry result grids to printing and to tab captions that show how many rows are
 * selected. Each result print handler takes the grid's selected row ids, or every visible row's id
 * when nothing is selected, and passes them to ShowReportForTestIds. That method shows a locked
 * splash, builds a PDF inquiry test report, closes the splash and then shows the report as a modal
 * dialog. Caption handlers add the selected count to a tab title. Other members turn statuses,
 * flags and comments into display text, forward toolbar clicks, and keep the selected order set
 * and the virtual-load queue up to date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        private void SetupFinalResultGrid()
        {
            // The grid builder gets ApplyDefaultSort as its setup callback, and its layout is
            // reset straight after it is created.
            FinalResults = cytologyGrid.CreateGridBuilder<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO>(new Action<IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO>>(ApplyDefaultSort));
            FinalResults.ResetLayout();
            // This is a += subscription, so each call to this setup adds one more handler for the
            // cytology tab caption.
            cytologyGrid.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(UpdateSecondPageCaption);
            // The print button passes its parameter dictionary to PrintFinalResults, which hands
            // it on to ShowReportForTestIds.
            cytologyGrid.OnPrintClick(new Action<Dictionary<string, object>>(PrintFinalResults));
        }

        private void SetupMicrobiologyGrid()
        {
            // The microbiology grid is sorted by SortByIdDescending, and its selection count goes
            // to the extra tab caption.
            MicrobiologyResults = microbiologyGrid.CreateGridBuilder<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO>(new Action<IGridView<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO>>(SortByIdDescending));
            microbiologyGrid.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(UpdateExtraPageCaption);
            microbiologyGrid.OnPrintClick(new Action<Dictionary<string, object>>(PrintMicrobiologyResults));
        }

        private void PrintSelectedOrders(Dictionary<string, object> parameters)
        {
            // Order printing uses only the selected rows and has no fallback to visible rows. With
            // an empty selection the method returns before any splash is shown.
            List<int> orderIds = OrderSelection.GetRowIds().ToList();
            if (!orderIds.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            // The order ids go straight to CreateReport with no config object. The using block
            // disposes the report form once its dialog closes.
            using (ScannerForm report = ReportFactory.Instance.CreateReport(orderIds, ReportTypeEnum.InquiryTestReport, ReportFormat.PDF, null, null, null))
            {
                // The splash is closed after the report is built and before the modal dialog
                // opens, so the dialog does not open while the splash is still up.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }

        private void PrintPrimaryResults(Dictionary<string, object> parameters)
        {
            // Selection takes priority. For example, with no selected rows and four visible rows,
            // four ids are printed.
            List<int> testIds = QuaternaryResults.GetRowIds().ToList();
            if (!testIds.Any())
            {
                // The ?? assignment builds the key-selector delegate on first use and keeps it in
                // a static field for later calls.
                testIds = QuaternaryResults.GetVisibleRows().Select(DelegateCache.ResultKeySelector1 ?? (DelegateCache.ResultKeySelector1 = DelegateCache.Instance.GetResultId)).ToList();
            }
            ShowReportForTestIds(testIds, parameters);
        }

        private void PrintSecondaryResults(Dictionary<string, object> parameters)
        {
            // Same selection-then-visible-rows fallback as above, with its own cached selector.
            List<int> testIds = SecondaryResults.GetRowIds().ToList();
            if (!testIds.Any())
            {
                testIds = SecondaryResults.GetVisibleRows().Select(DelegateCache.ResultKeySelector2 ?? (DelegateCache.ResultKeySelector2 = DelegateCache.Instance.GetResultKey)).ToList();
            }
            ShowReportForTestIds(testIds, parameters);
        }

        private void PrintTertiaryResults(Dictionary<string, object> parameters)
        {
            // Same fallback, using the selector cached in ResultKeySelector3.
            List<int> testIds = TertiaryResults.GetRowIds().ToList();
            if (!testIds.Any())
            {
                testIds = TertiaryResults.GetVisibleRows().Select(DelegateCache.ResultKeySelector3 ?? (DelegateCache.ResultKeySelector3 = DelegateCache.Instance.GetResultRowId)).ToList();
            }
            ShowReportForTestIds(testIds, parameters);
        }

        private void PrintQuaternaryResults(Dictionary<string, object> parameters)
        {
            // Same fallback, using the selector cached in ResultKeySelector4.
            List<int> testIds = PrimaryResults.GetRowIds().ToList();
            if (!testIds.Any())
            {
                testIds = PrimaryResults.GetVisibleRows().Select(DelegateCache.ResultKeySelector4 ?? (DelegateCache.ResultKeySelector4 = DelegateCache.Instance.GetResultIdentifier)).ToList();
            }
            ShowReportForTestIds(testIds, parameters);
        }

        private void PrintMicrobiologyResults(Dictionary<string, object> parameters)
        {
            // Microbiology rows use a separate selector, MicroKeySelector1, for their key.
            List<int> testIds = MicrobiologyResults.GetRowIds().ToList();
            if (!testIds.Any())
            {
                testIds = MicrobiologyResults.GetVisibleRows().Select(DelegateCache.MicroKeySelector1 ?? (DelegateCache.MicroKeySelector1 = DelegateCache.Instance.GetMicroResultId)).ToList();
            }
            ShowReportForTestIds(testIds, parameters);
        }

        private void PrintFinalResults(Dictionary<string, object> parameters)
        {
            // Same fallback for the final results grid, using ResultKeySelector5.
            List<int> testIds = FinalResults.GetRowIds().ToList();
            if (!testIds.Any())
            {
                testIds = FinalResults.GetVisibleRows().Select(DelegateCache.ResultKeySelector5 ?? (DelegateCache.ResultKeySelector5 = DelegateCache.Instance.GetResultRecordId)).ToList();
            }
            ShowReportForTestIds(testIds, parameters);
        }

        /// <summary>
        /// This method is shared by every result print handler. If both the selection and the
        /// visible rows were empty, it still shows the splash and requests a report with an empty
        /// id list.
        /// </summary>
        private void ShowReportForTestIds(IEnumerable<int> testIds, Dictionary<string, object> parameters)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            // A one-element config array carries all the test ids, so any number of tests produces
            // a single report.
            MIVITIX.LIS.Reports.Express.ReportConfig.InquiryTestReportConfig[] configs = new MIVITIX.LIS.Reports.Express.ReportConfig.InquiryTestReportConfig[1]
            {
                new MIVITIX.LIS.Reports.Express.ReportConfig.InquiryTestReportConfig
                {
                    // The sequence is stored as passed in. Every caller here passes a freshly
                    // built list.
                    TestIds = testIds
                }
            };
            using (ScannerForm report = ReportFactory.Instance.CreateReport(configs, ReportTypeEnum.InquiryTestReport, ReportFormat.PDF, null, null, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(report, this);
            }
        }

        /// <summary>
        /// Every status except Error is turned into text by EnumHelper.ValueToString with true.
        /// Error alone uses a fixed resource string.
        /// </summary>
        private string GetTestStatusText(TestStatus status)
        {
            string text;
            switch (status)
            {
                case TestStatus.CorrectedManual:
                    text = EnumHelper.ValueToString(TestStatus.CorrectedManual, true);
                    break;
                case TestStatus.Deleted:
                    text = EnumHelper.ValueToString(TestStatus.Deleted, true);
                    break;
                case TestStatus.Bookmark:
                    text = EnumHelper.ValueToString(TestStatus.Bookmark, true);
                    break;
                case TestStatus.Error:
                    text = ResourceStrings.GetString2(210199);
                    break;
                case TestStatus.Corrected:
                default:
                    text = EnumHelper.ValueToString(status, true);
                    break;
            }
            return text;
        }

        private void UpdateOrderCountCaption(object sender, RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            // When rowCount is above zero, the caption is resource 210216 formatted with the base
            // title and the count; for example, 3 selected rows gives the title plus 3. When
            // rowCount is zero or negative, only the base title is shown.
            chemistryPage.Text = ((rowCount > 0) ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(187458), rowCount) : ResourceStrings.GetString2(187458));
        }

        /// <summary>
        /// Handles the cytology grid's RowSelected event, which is subscribed in
        /// SetupFinalResultGrid.
        /// </summary>
        private void UpdateSecondPageCaption(object sender, RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            XtraTabPage page = cytologyPage;
            string text;
            if (rowCount <= 0)
            {
                text = ResourceStrings.GetString2(210237);
            }
            else
            {
                text = string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(210237), rowCount);
            }
            page.Text = text;
        }

        /// <summary>
        /// Same caption pattern for chemistryTabPage, built on base title 16057.
        /// </summary>
        private void UpdateThirdPageCaption(object sender, RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            chemistryTabPage.Text = ((rowCount > 0) ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(16057), rowCount) : ResourceStrings.GetString2(16057));
        }

        /// <summary>
        /// Same caption pattern for fourthPage, written as an if/else.
        /// </summary>
        private void UpdateFourthPageCaption(object sender, RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            XtraTabPage page = fourthPage;
            string text;
            if (rowCount <= 0)
            {
                text = ResourceStrings.GetString2(210274);
            }
            else
            {
                text = string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(210274), rowCount);
            }
            page.Text = text;
        }

        /// <summary>
        /// Same caption pattern for fifthPage.
        /// </summary>
        private void UpdateFifthPageCaption(object sender, RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            XtraTabPage page = fifthPage;
            string text;
            if (rowCount <= 0)
            {
                text = ResourceStrings.GetString2(16960);
            }
            else
            {
                text = string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(16960), rowCount);
            }
            page.Text = text;
        }

        /// <summary>
        /// false and true each map to their own resource string; no other value is possible.
        /// </summary>
        private string GetYesNoText(bool value)
        {
            string text;
            if (!value)
            {
                text = ResourceStrings.GetString2(192423);
            }
            else
            {
                text = ResourceStrings.GetString2(192428);
            }
            return text;
        }

        /// <summary>
        /// Handles the microbiology grid's RowSelected event, which is subscribed in
        /// SetupMicrobiologyGrid.
        /// </summary>
        private void UpdateExtraPageCaption(object sender, RowselectedEventArgs e)
        {
            int rowCount = e.RowCount;
            extraPage.Text = ((rowCount > 0) ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(17059), rowCount) : ResourceStrings.GetString2(17059));
        }

        private void OnPrintAllClick(object sender, ItemClickEventArgs e)
        {
            // Forwards to btnShowResults_Click with the same sender and event args.
            btnShowResults_Click(sender, e);
        }

        private void OnSelectDocumentsClick(object sender, ItemClickEventArgs e)
        {
            // Needs at least one selected order; with none, no document selection dialog opens.
            List<int> orderIds = OrderSelection.GetRowIds().ToList();
            if (!orderIds.Any())
            {
                return;
            }
            ExpressDocumentHelper.SelectOrdersDocuments(orderIds, this, null);
        }

        private void OnPreviewClick(object sender, ItemClickEventArgs e)
        {
            // Forwards to btnLinkCases_Click.
            btnLinkCases_Click(sender, e);
        }

        private string GetOrderCommentText(string comment)
        {
            // The result is a fixed label, not the comment text. Null and empty comments both give
            // an empty string, so the label only marks that a comment exists.
            if (string.IsNullOrEmpty(comment))
            {
                return string.Empty;
            }
            return Resources.ResultEntryOrderComment;
        }

        private string GetResultCommentText(string comment)
        {
            // Same rule as GetOrderCommentText, with the result-comment label.
            if (string.IsNullOrEmpty(comment))
            {
                return string.Empty;
            }
            return Resources.ResultEntryResultComment;
        }

        private void OnRemoveSelectedClick(object sender, ItemClickEventArgs e)
        {
            OrderIdFilter filter = new OrderIdFilter();
            // The filter holds the selected ids. Only orders in orderItems that match them are
            // removed from selectedOrderIds.
            filter.OrderIds = OrderSelection.GetRowIds();
            // ToList runs the filter query once, before the loop removes anything.
            foreach (MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO order in orderItems.Where(filter.ContainsOrderId).ToList())
            {
                selectedOrderIds.Remove(order.Id);
            }
            // The grid view is refreshed first and then a further refresh is queued.
            RefreshGridView();
            QueueRefresh();
        }

        private void OnRowSelectedAsync(object sender, RowselectedEventArgs e)
        {
            // Despite its name, this handler runs OnRowSelected synchronously with the same
            // arguments.
            this.OnRowSelected(sender, e);
        }

        private void OnVirtualRowsLoaded(object sender, VirtualServerModeRowsTaskResult e)
        {
            // Collects the ids of the loaded rows that are OrderDTO instances and skips any other
            // row types.
            List<int> list = new List<int>();
            foreach (object row in e.Rows)
            {
                if (!(row is MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO orderDTO))
                {
                    continue;
                }
                list.Add(orderDTO.Id);
            }
            // The list is passed even when it is empty, for example when none of the loaded rows
            // is an order.
            orderDataManager.AddToLoad(list);
        }
    }
}
