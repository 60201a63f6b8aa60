/*
 * Wires the order form's result grids to grid builders, tab-title updates and print actions, and
 * supplies the display helpers those grids use. Each Bind method stores a grid builder in a field
 * that the matching Print handler later reads, so a grid must be bound before it can print.
 * Printing takes the selected row ids, falls back to all visible rows when none are selected, and
 * shows a PDF report in a dialog while a splash screen covers its creation. Toxicology texts come
 * from result settings and are cached in fields that GetToxicologyText reads.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Helpers;
using LIS.Properties;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        #region ConstructGrids

        #region Comments
        private void LoadToxicology()
        {
            // Settings are read once here; GetToxicologyText only reads the cached fields, so
            // texts changed later are not seen until this runs again.
            var code = SettingsStore.GetResultSetting();

            // When a setting is null the key itself becomes the display text, so GetToxicologyText
            // then returns the key unchanged.
            consistentToxicology = code.ConsistentToxicology ?? consistentToxicologyKey;
            inconsistentToxicology = code.InconsistentToxicology ?? inconsistentToxicologyKey;
        }

        /// <summary>
        /// Matches by exact, case-sensitive comparison against the two keys; any other comment
        /// yields an empty string, and a null comment throws because Equals is called on it.
        /// </summary>
        private string GetToxicologyText(string comment)
        {
            if (comment.Equals(consistentToxicologyKey))
            {
                return consistentToxicology;
            }

            if (comment.Equals(inconsistentToxicologyKey))
            {
                return inconsistentToxicology;
            }

            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Se construiesc grid-urile si evenimentele pentru acestea
        /// </summary>
        private void BindChemistryResults()
        {
            // The builder is kept in chemistryResults, which PrintChemistryResults later queries
            // for ids; ResetLayout runs after the builder is created.
            chemistryResults = standardGrid.CreateGridBuilder<OrderResultDTO>(ConfigureSorting2);
            chemistryResults.ResetLayout();

            // Each call adds another subscription, so binding twice makes the title handler run
            // twice per selection.
            standardGrid.RowSelected += UpdateChemistryTabTitle;

            standardGrid.OnPrintClick(PrintChemistryResults);
        }

        private void BindSensitivityResults()
        {
            // The builder is stored in alphaResultsLoader, which PrintSensitivityResults reads.
            alphaResultsLoader = alphaMicrobiologyGrid.CreateGridBuilder<OrderResultDTO>(ApplyDefaultSort);
            alphaResultsLoader.ResetLayout();

            alphaMicrobiologyGrid.RowSelected += UpdateSensitivityTabTitle;

            alphaMicrobiologyGrid.OnPrintClick(PrintSensitivityResults);
        }

        private void BindMicrobiologyResults()
        {
            // This grid is typed on OrderMicrobiologyResultDTO, and its builder in
            // microbiologyResults is what PrintMicrobiologyResults reads.
            microbiologyResults = toxicologyGrid.CreateGridBuilder<OrderMicrobiologyResultDTO>(AddMicrobiologyColumns);

            toxicologyGrid.RowSelected += UpdateMicrobiologyTabTitle;

            toxicologyGrid.OnPrintClick(PrintMicrobiologyResults);
        }

        #region EntryResultHandlers

        /// <summary>
        /// Prints the orders selected in orderGrid; with no selection it returns before any splash
        /// is shown, and additionalParams is not passed on.
        /// </summary>
        private void PrintSelectedOrders(Dictionary<string, object> additionalParams)
        {
            var orderIds = orderGrid.GetRowIds().ToList();
            if (!orderIds.Any())
            {
                return;
            }

            // The splash covers report creation and is closed inside the using block before the
            // modal dialog opens; the report is disposed only after the dialog closes.
            SplashHelper.ShowSplashForm(this, true, true, Resources.Printing, Resources.ReportHasBeenPrinted, false, false, ParentFormState.Locked);

            using (var pr = ReportFactory.Instance.CreateReport<int>(orderIds, ReportTypeEnum.AccessControl, ReportFormat.Pdf, null, null, null))
            {
                SplashHelper.CloseSplash(true);

                var dr = WinFormsHelpers.ShowDialogTracked(pr, this);
            }
        }

        private void PrintUrinalysisResults(Dictionary<string, object> additionalParams)
        {
            // Selected rows win; with none selected every visible row is printed, for example five
            // visible rows give those five ids. If both sets are empty, ShowReport still runs with
            // no ids.
            var testIds = fourthResultGrid.GetRowIds();

            if (!testIds.Any())
            {
                // Select is deferred, so the visible rows are read when the report enumerates the
                // ids, not here.
                testIds = fourthResultGrid.GetVisibleRows().Select(t => t.Id);
            }

            ShowReport(testIds, additionalParams);
        }

        private void PrintHaematologyResults(Dictionary<string, object> additionalParams)
        {
            var testIds = haematologyResults.GetRowIds();

            if (!testIds.Any())
            {
                testIds = haematologyResults.GetVisibleRows().Select(t => t.Id);
            }

            ShowReport(testIds, additionalParams);
        }

        private void PrintImmunologyResults(Dictionary<string, object> additionalParams)
        {
            var testIds = immunologyResults.GetRowIds();

            if (!testIds.Any())
            {
                testIds = immunologyResults.GetVisibleRows().Select(t => t.Id);
            }

            ShowReport(testIds, additionalParams);
        }

        private void PrintChemistryResults(Dictionary<string, object> additionalParams)
        {
            var testIds = chemistryResults.GetRowIds();

            if (!testIds.Any())
            {
                testIds = chemistryResults.GetVisibleRows().Select(t => t.Id);
            }

            ShowReport(testIds, additionalParams);
        }

        private void PrintMicrobiologyResults(Dictionary<string, object> additionalParams)
        {
            var testIds = microbiologyResults.GetRowIds();

            if (!testIds.Any())
            {
                testIds = microbiologyResults.GetVisibleRows().Select(t => t.Id);
            }

            ShowReport(testIds, additionalParams);
        }

        private void PrintSensitivityResults(Dictionary<string, object> additionalParams)
        {
            var testIds = alphaResultsLoader.GetRowIds();

            if (!testIds.Any())
            {
                testIds = alphaResultsLoader.GetVisibleRows().Select(t => t.Id);
            }

            ShowReport(testIds, additionalParams);
        }

        /// <summary>
        /// Shared by all the per-grid print handlers: the ids are wrapped in a single
        /// InquiryTestReportConfig and passed as a one-element array.
        /// </summary>
        private void ShowReport(IEnumerable<int> testIds, Dictionary<string, object> additionalParams)
        {
            SplashHelper.ShowSplashForm(this, true, true, Resources.Printing, Resources.ReportHasBeenPrinted, false, false, ParentFormState.Locked);

            var reportConfig = new InquiryTestReportConfig[] { new InquiryTestReportConfig { TestIds = testIds } };
            using (var pr = ReportFactory.Instance.CreateReport<InquiryTestReportConfig>(reportConfig, ReportTypeEnum.AccessControl, ReportFormat.Pdf, null, null, null))
            {
                SplashHelper.CloseSplash(true);

                var dr = WinFormsHelpers.ShowDialogTracked(pr, this);
            }
        }

        #endregion

        #endregion
        /// <summary>
        /// The three auto-validated cases return the same value the default branch would; only
        /// RemovedFromAutoValidation uses its own resource text.
        /// </summary>
        private string GetTestStatusText(TestStatus testStatus)
        {
            switch (testStatus)
            {
                case TestStatus.CoagulationAutoValidated:
                    return EnumHelper.ValueToString(TestStatus.CoagulationAutoValidated, true);
                case TestStatus.BiochemistryAutoValidated:
                    return EnumHelper.ValueToString(TestStatus.BiochemistryAutoValidated, true);
                case TestStatus.EliTestAutoValidated:
                    return EnumHelper.ValueToString(TestStatus.EliTestAutoValidated, true);
                case TestStatus.RemovedFromAutoValidation:
                    return LIS.Properties.Resources.RemovedAutoValidation;
                default:
                    return EnumHelper.ValueToString(testStatus, true);
            }
        }

        /// <summary>
        /// With a positive count the title is the format template filled with the caption and the
        /// count, for example 3 selected rows; zero falls back to the caption alone.
        /// </summary>
        private void UpdateChemistryTabTitle(object sender, RowselectedEventArgs e)
        {
            int count = e.RowCount;
            standardTab.Text = count > 0 ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(187458), count) : ResourceStrings.GetString2(187458);
        }

        /// <summary>
        /// Same pattern as the chemistry title, written to alphaMicrobiologyTab.
        /// </summary>
        private void UpdateSensitivityTabTitle(object sender, RowselectedEventArgs e)
        {
            int count = e.RowCount;
            alphaMicrobiologyTab.Text = count > 0 ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(210237), count) : ResourceStrings.GetString2(210237);
        }

        /// <summary>
        /// Writes to pathologyTab.
        /// </summary>
        private void UpdateSummaryTabTitle(object sender, RowselectedEventArgs e)
        {
            int count = e.RowCount;
            pathologyTab.Text = count > 0 ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(16057), count) : ResourceStrings.GetString2(16057);
        }

        /// <summary>
        /// Writes to immunologyTab.
        /// </summary>
        private void UpdateImmunologyTabTitle(object sender, RowselectedEventArgs e)
        {
            int count = e.RowCount;
            immunologyTab.Text = count > 0 ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(210274), count) : ResourceStrings.GetString2(210274);
        }

        /// <summary>
        /// Writes to microbiologyTab.
        /// </summary>
        private void UpdateUrinalysisTabTitle(object sender, RowselectedEventArgs e)
        {
            int count = e.RowCount;
            microbiologyTab.Text = count > 0 ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(16960), count) : ResourceStrings.GetString2(16960);
        }

        /// <summary>
        /// Returns a hex colour code, not text: "#000000" without a flag, "#ff0000" with one.
        /// </summary>
        private string GetFlagText(bool hasFlag)
        {
            if (!hasFlag)
            {
                return "#000000";
            }

            return "#ff0000";
        }

        /// <summary>
        /// Writes to toxicologyTab.
        /// </summary>
        private void UpdateMicrobiologyTabTitle(object sender, RowselectedEventArgs e)
        {
            int count = e.RowCount;
            toxicologyTab.Text = count > 0 ? string.Format(ResourceStrings.GetString2(210216), ResourceStrings.GetString2(17059), count) : ResourceStrings.GetString2(17059);
        }

        /// <summary>
        /// Opens documents only for the orders selected in orderGrid; with none selected nothing
        /// happens.
        /// </summary>
        private void ShowOrderDocuments(object sender, ItemClickEventArgs e)
        {
            var orderIds = orderGrid.GetRowIds().ToList();
            if (!orderIds.Any())
            {
                return;
            }

            ExpressDocumentHelper.SelectOrdersDocuments(orderIds, this, null);
        }

        /// <summary>
        /// Returns a fixed marker text whenever a comment exists, not the comment itself; null or
        /// empty gives an empty string.
        /// </summary>
        protected string GetOrderCommentText(string comment)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return string.Empty;
            }

            return LIS.Properties.Resources.ResultEntryOrderComment;
        }

        /// <summary>
        /// Same rule as GetOrderCommentText, with the result-comment marker.
        /// </summary>
        protected string GetResultCommentText(string comment)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return string.Empty;
            }

            return LIS.Properties.Resources.ResultEntryResultComment;
        }

        /// <summary>
        /// Selected ids are matched against orderList first, so only ids present there are dropped
        /// from loadedOrderIds; an id that is already absent makes Remove return false, and that
        /// result is ignored.
        /// </summary>
        private void ClearRemovedOrders(object sender, ItemClickEventArgs e)
        {
            var orderIds = orderGrid.GetRowIds();

            var removedOrders = orderList.Where(q => orderIds.Contains(q.Id)).ToList();
            foreach (var order in removedOrders)
            {
                bool result = loadedOrderIds.Remove(order.Id);
            }

            // Runs only after all removals, then schedules a selection reset.
            RefreshGridView();
            QueueSelectionReset();
        }
    }
}
