/*
 * Clears the call-order grids, removes orders or single results from the pending set, maps test
 * types to report categories for previews, and opens dialogs for rule editing, order reports and
 * internal comments. Both removal paths first pass the affected rows to LockCalls, then prune
 * pendingOrders; removing results also drops any pending order left with no results. The UI
 * actions show a splash form while they load and close it before their modal dialog or editor
 * appears. Internal comments are inserted once per order in the grid and committed together.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class CallOrderPresenter
    {
        private void ResetCallOrders()
        {
            // Binding an empty list clears the grid, and SaveLayout then runs with the grid
            // already emptied.
            this.CallOrders.BindRows(new List<MIVITIX.Core.DataTransferObjects.Rules.Calls.Results.CallOrderDTO>());
            this.CallOrders.SaveLayout();
        }
        private void ResetCallOrderResults()
        {
            this.CallOrderResults.BindRows(new List<MIVITIX.Core.DataTransferObjects.Rules.Calls.Results.CallOrderResultDTO>());
            this.CallOrderResults.SaveLayout();
        }
        private bool RemoveOrders(IEnumerable<MIVITIX.Core.DataTransferObjects.Rules.Calls.Results.CallOrderDTO> orders)
        {
            this.LockCalls(orders);
            // With seed true, the fold ends true only if every order was found and removed: for A
            // pending and B not, true&true is true, then true&false is false, yet A is still
            // removed. An empty input returns true.
            return orders.Aggregate(true, this.RemovePendingOrder);
        }
        private bool RemoveGroupedOrders(IEnumerable<MIVITIX.Core.DataTransferObjects.Rules.Calls.Results.CallOrderResultDTO> results)
        {
            this.LockCalls(results);
            var groups = results.GroupBy(result => result.OrderId);
            foreach (var orderGroup in groups)
            {
                // Single throws unless exactly one pending order has this OrderId, so every
                // result's order must already be in pendingOrders once.
                var order = this.pendingOrders.Single(pending => pending.OrderId == orderGroup.Key);
                // Keeps only results not in this group, matched by the DTOs' default equality, and
                // replaces the order's list with a new one.
                order.Results = order.Results.Where(result => !orderGroup.Contains(result)).ToList();
            }
            // Scans all pending orders, not just the ones touched above, so an order that was
            // already empty is removed too; ToList materializes the matches before the list is
            // modified.
            var emptyOrders = this.pendingOrders.Where(pending => !pending.Results.Any()).ToList();

            if (emptyOrders.Any())
            {
                foreach (var emptyOrder in emptyOrders)
                {
                    this.pendingOrders.Remove(emptyOrder);
                }
            }
            
            // Reports success whatever was removed.
            return true;
        }
        /// <summary>
        /// Toxicology and Analogy share one category, PassportReport maps to Veterinary, and any
        /// type not listed falls back to Analytics.
        /// </summary>
        private ReportCategory ToReportCategory(TestType testType)
        {
            switch (testType)
            {
                case MIVITIX.Core.Shared.Enums.TestType.Bacteriology:
                    return MIVITIX.LIS.Reports.Express.Enums.ReportCategory.Bacteriology;
                case MIVITIX.Core.Shared.Enums.TestType.Toxicology:
                case MIVITIX.Core.Shared.Enums.TestType.Analogy:
                    return MIVITIX.LIS.Reports.Express.Enums.ReportCategory.Toxicology;
                case MIVITIX.Core.Shared.Enums.TestType.PassportReport:
                    return MIVITIX.LIS.Reports.Express.Enums.ReportCategory.Veterinary;
                default:
                    return MIVITIX.LIS.Reports.Express.Enums.ReportCategory.Analytics;
            }
        }
        /// <summary>
        /// Each result gets its own config, keyed by its order and test, with the category derived
        /// from its test type.
        /// </summary>
        private TestPreviewResultConfig CreatePreviewConfig(CallOrderResultDTO result)
            => new TestPreviewResultConfig()
            {
                Category = ToReportCategory(result.Type),
                OrderId = result.OrderId,
                TestId = result.TestId,
            };
        private void ShowPreview(IEnumerable<IPreviewResultConfig> previewConfigs)
        {
            SplashHelper.ShowSplashForm(this.context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            // The report is always built as an Analytics PDF, whatever categories the individual
            // configs carry.
            var report = ReportFactory.Instance.CreateReport<IPreviewResultConfig>(previewConfigs, MIVITIX.Core.Shared.Enums.ReportTypeEnum.Analytics, MIVITIX.Core.Shared.Enums.ReportFormat.Pdf, null, null, null);
            SplashHelper.CloseSplash(true);
            var res = WinFormsHelpers.ShowDialogTracked(report, this.context);
        }
        public void ShowTestResults()
        {
            SplashHelper.ShowSplashForm(this.context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(256802), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            var orders = this.CallOrders.GetRows();
            // Collects the rule ids of every call on every result of every grid row; Distinct
            // removes repeats, and the query is evaluated only when the editor enumerates it.
            var callRuleIds = orders.SelectMany(order => order.Results)
                .SelectMany(result => result.Calls)
                .Select(call => call.CallRuleId)
                .Distinct();
            var ruleEditor = new CallRuleEditor(callRuleIds);
            SplashHelper.CloseSplash(true);
            ((Form)ruleEditor).Show(this.context);
        }
        public void PrintOrderReport()
        {
            var orderIds = CallOrders.GetRows().Select(order => order.OrderId)
                .ToArray();
            // With no rows the method returns before any splash form is shown.
            if (!orderIds.Any())
            {
                return;
            }
            SplashHelper.ShowSplashForm(this.context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255323), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            var configurator = OrderResultGridConfigurator.CreateForOrderIds(orderIds);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(configurator, this.context);
        }
        private string GetConsistentToxicologyText()
        {
            // Only a null setting falls back to the enum's text, so an empty configured string is
            // used as is.
            return SettingsStore.GetResultSetting().ConsistentToxicology ?? ToxicologyRxVerification.Concordant.ValueToString<ToxicologyRxVerification>(true);
        }
        private string GetInconsistentToxicologyText()
        {
            return SettingsStore.GetResultSetting().InconsistentToxicology ?? ToxicologyRxVerification.Inconsistent.ValueToString<ToxicologyRxVerification>(true);
        }

        public void AddInternalComment()
        {
            // The splash form opens before the row check, which is why the empty path closes it
            // before returning.
            SplashHelper.ShowSplashForm(this.context, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            var orderIds = CallOrders.GetRows().Select(order => order.OrderId)
                .ToArray();
            if (!orderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            using (var commentDialog = new CommentDialog())
            {
                commentDialog.Text = ResourceStrings.GetString2(257202);
                commentDialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                SplashHelper.CloseSplash(true);
                // Any result other than OK ends the method without writing anything; the splash
                // was already closed above.
                if (WinFormsHelpers.ShowDialogTracked(commentDialog, this.context) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this.context, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                // Trimming makes a whitespace-only entry empty, which the check below rejects; the
                // stored text is upper-case.
                var commentText = commentDialog.GetFormattedText().Trim().ToUpper();
                if (string.IsNullOrEmpty(commentText))
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }
                var currentUserId = UserAuthenticator.CurrentUserId;
                // One comment entity per order id, all with the same text, author and origin.
                foreach (var orderId in orderIds)
                {
                    var comment = this.unitOfWork.New<OrderInternalComment>();
                    comment.Date = DateTime.Now;
                    comment.Text = commentText;
                    comment.EmployeeId = currentUserId;
                    comment.OrderId = orderId;
                    comment.OtherUser = string.Empty;
                    comment.Origin = LocationType.PrintingPointCentral;
                    this.unitOfWork.Insert(comment);
                }

                // A single commit persists the comments for all orders together.
                var committed = this.unitOfWork.Commit(true);
                SplashHelper.CloseSplash(true);
            }
        }
        private bool IsNotPending(MIVITIX.Core.DataTransferObjects.Rules.Calls.Results.CallOrderDTO order)
        {
            // Uses the list's Contains, so membership follows the DTOs' default equality.
            return !pendingOrders.Contains(order);
        }
        private void LoadPendingOrders()
        {
            // Passes every current grid row to LockCalls.
            this.LockCalls(this.CallOrders.GetRowList());
        }
        private bool RemovePendingOrder(bool removedAll, MIVITIX.Core.DataTransferObjects.Rules.Calls.Results.CallOrderDTO order)
        {
            // The non-short-circuit & makes Remove run for every order even after an earlier miss
            // has made the running result false.
            return removedAll & this.pendingOrders.Remove(order);
        }
    }
}
