/*
 * Handles the toolbar and grid actions of a result-entry form. These cover accepting one or many
 * results, confirming a critical result, copying comment text to the selected rows, and enabling
 * order-grid actions from the current selection. Both accept paths mark each result as updated,
 * pass the results to ApplyResultChanges and then call RefreshOrders, so the order grid shows the
 * new state. Result actions read the selection from ResultData, and order actions read it from
 * OrderData. Several overrides run the base handler first and then add a refresh or a panel
 * update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars;

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    partial class ResultEntryForm2 : ResultEntryForm3
    {
        #region Methods private

        /// <summary>
        /// OutOfStock takes its text from a resource string, while every other status, known or
        /// not, is converted by EnumHelper.ValueToString with its second argument set to true.
        /// </summary>
        private string StatusToText(TestStatus status)
        {
            switch (status)
            {
                case TestStatus.Waiting:
                    return EnumHelper.ValueToString(TestStatus.Waiting, true);
                case TestStatus.NotDone:
                    return EnumHelper.ValueToString(TestStatus.NotDone, true);
                case TestStatus.Done:
                    return EnumHelper.ValueToString(TestStatus.Done, true);
                case TestStatus.OutOfStock:
                    return (ResourceStrings.GetString2(210199));
                default:
                    return EnumHelper.ValueToString(status, true);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when CanUpdateResult rejects the result; otherwise the
        /// single result is applied as a one-element array.
        /// </summary>
        private Boolean TryAccept(ResultStandardItem result)
        {
            if (!CanUpdateResult(result))
            {
                return false;
            }

            MarkResultUpdated(result);
            ApplyResultChanges(new []{ result });
            RefreshOrders();
            return true;
        }

        /// <summary>
        /// Returns true even when FilterValidResults keeps nothing; in that case ApplyResultChanges
        /// receives an empty list and RefreshOrders still runs.
        /// </summary>
        private Boolean AcceptAll(IReadOnlyCollection<ResultStandardItem> results)
        {
            var validResults = FilterValidResults(results).ToList();
            foreach (var result in validResults)
            {
                MarkResultUpdated(result);
            }

            // Only the results that FilterValidResults kept go to ApplyResultChanges, as in
            // TryAccept.
            ApplyResultChanges(validResults);
            RefreshOrders();
            return true;
        }

        #endregion

        #region Methods event handling delegates

        private void OnFirstItemClick(Object sender, ItemClickEventArgs e)
        {
            var result = ResultData.GetSelectedRowObjects<ResultStandardItem>().FirstOrDefault();
            // Only the first selected row is considered, and nothing happens unless it has
            // critical data.
            if (result == null || !result.HasCriticalData)
            {
                return;
            }

            var confirmed = ConfirmCriticalResult(result);
        }

        private void OnAcceptSelectedClick(Object sender, ItemClickEventArgs e)
        {
            var selected = ResultData.GetSelectedRowObjects<ResultStandardItem>().ToList();
            if (!selected.Any())
            {
                return;
            }

            // The Yes/No question appears only when at least one selected result is already
            // Updated. Answering No leaves everything as it is; otherwise every selected result is
            // reset, including those not yet updated.
            if (selected.Any(result => result.Updated) && MessageDialogs.ShowMessage(ResourceStrings.GetString2(214439), ReviewStage.Approved, MessageBoxButtons.YesNo, "", this) == DialogResult.No)
            {
                return;
            }

            ResetResultStates(selected);
        }

        private async void OnFirstItemClickAsync(Object sender, ItemClickEventArgs e)
        {
            OnConfirmAndLoad();
        }

        protected override async void OpenCases(Object sender, ItemClickEventArgs e)
        {
            base.OpenCases(sender, e);
        }

        protected override async void OnEditResultClick(Object sender, ItemClickEventArgs e)
        {
            base.OnEditResultClick(sender, e);
        }

        private async void OnExportClickAsync(Object sender, ItemClickEventArgs e)
        {
            OnExportClick();
        }

        private void OnAcceptCriticalClick(Object sender, ItemClickEventArgs e)
        {
            // Gathers the results of every selected order and keeps those that are Active and not
            // yet Updated. For example, two orders with three results each, two of them already
            // updated, give four results. The Cast throws if a result is not a ResultStandardItem.
            var candidates = OrderData.GetSelectedRowObjects<RatioOrderResult>().ToList()
                .SelectMany(order => order.Results).Cast<ResultStandardItem>()
                .Where(result => result.Active && !result.Updated);
            var selected = candidates.ToList();
            if (!selected.Any())
            {
                return;
            }

            AcceptAll(selected);
        }

        private void OnAcceptCurrentClick(Object sender, ItemClickEventArgs e)
        {
            var selected = ResultData.GetSelectedRowObjects<ResultStandardItem>().ToList();
            if (!selected.Any())
            {
                return;
            }

            // A single selection goes through TryAccept and its CanUpdateResult check, while a
            // multiple selection goes through AcceptAll and its FilterValidResults check.
            if (selected.Count == 1)
            {
                var accepted = TryAccept(selected.First());
            }
            else
            {
                var accepted = AcceptAll(selected);
            }
        }

        protected override void ConfirmAndSaveResults(Object sender, EventArgs e)
        {
            base.ConfirmAndSaveResults(sender, e);
            // Runs after the base save so the order grid reflects what was just saved.
            RefreshOrders();
        }

        private void ApplyCommentsToNotes(Object sender, EventArgs e)
        {
            foreach (var result in ResultData.GetSelectedRowObjects<EditableResult>().ToList())
            {
                // Overwrites the existing comments of every selected row with the same panel text.
                result.Comments = commentPanel.CommentsText;
            }
        }

        protected override void OnResultsSelectionChanged(Object sender, SelectedRowsEventArgs args)
        {
            var selected = ResultData.GetSelectedRowObjects<ResultStandardItem>().ToList();
            // The comment panel is updated from the new selection before the base handler runs.
            UpdateCommentPanel(selected);

            base.OnResultsSelectionChanged(sender, args);
        }

        private void OnCheckEmpty(Object sender, EventArgs e)
        {
            var selected = OrderData.GetSelectedRowObjects<PatientOrder>().ToList();
            // Passes the selected orders together with whether any are selected, so an empty
            // selection is reported as false with an empty list.
            OnOrdersChanged(selected.Any(), selected);
        }

        protected override async void OnRefreshCompleted(Object sender, EventArgs e)
        {
            base.OnRefreshCompleted(sender, e);
        }

        #endregion

        #region Methods protected

        protected override void ResetSelection()
        {
            // Replaces the order list with a new empty one instead of clearing the old one.
            Orders = new BindingList<RatioOrderResult>();
        }

        protected override void OnShown2()
        {
            results = new BindingList<ResultStandardItem>();
        }

        protected override void ConfigureLoaders()
        {
            GridEditor2<RatioOrderResult> editor = OrderData.CreateEngine<RatioOrderResult>(BuildColumnFilters);
            OrderData.ShowRowIndicator = true;
            OrderData.HeaderPanelVisible = true;
            OrderData.TertiaryButtonVisible = true;
            OrderData.SecondaryButtonVisible = true;
            OrderData.ExportRequested += OnGridSelectionChangedAsync;

            OrderData.AddDataRefreshedHandler(ExportReportForSelection);
        }

        protected override void UpdateSelectionState(IReadOnlyCollection<PatientOrder> orders)
        {
            base.UpdateSelectionState(orders);

            var orderCount = orders.Count;
            var items = orders.Cast<RatioOrderResult>()
                .SelectMany(order => order.Results.Cast<ResultStandardItem>())
                .ToList();
            // True only when some result is Active and not Updated and no (OrderId, TestId) pair
            // appears twice. For example, keys (1,5), (1,5), (2,7) contain a duplicate, so this is
            // false.
            var hasActive = items.Any(item => item.Active && !item.Updated) && items.GroupBy(item => new OrderTestKey<int, int>(item.OrderId, item.TestId)).All(group => group.Count() == 1);
            var hasDuplicates = items.GroupBy(item => new OrderTestKey<int, int>(item.OrderId, item.TestId)).Any(group => group.Count() > 1);
            // Run needs at least one selected order and no duplicate (OrderId, TestId) pair among
            // all their results.
            OrderData.RunEnabled = orderCount >= 1 && !hasDuplicates;
            OrderData.SetExportOptions(hasActive, new[] { ResourceStrings.GetString2(214560) });
            // The second export option only needs at least one selected order, unlike the first,
            // which follows hasActive.
            OrderData.SetExportOptions(orders.Count > 0, new[] { ResourceStrings.GetString2(214621) });
        }

        #endregion
    }
}
