/*
 * Handles toolbar and grid events for toxicology results on a form derived from ResultEntryForm3.
 * Rows are taken from the ResultData grid, or expanded from orders selected in the OrderData grid,
 * and passed to two ApplyResult overloads. Each overload marks entries through
 * MarkDeltaCheckUpdated, refreshes ratios and reloads orders. Selection changes refresh the
 * comment panel and enable or disable the OrderData export options.
 */
#region References

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;

#endregion

namespace App.Billing
{
    internal partial class
         ToxicologyResultsView : ResultEntryForm3
    {
        #region Methods

        /// <summary>
        /// Only Authorized uses a resource string; every other status, listed or default, goes
        /// through EnumHelper.ValueToString with the same flag.
        /// </summary>
        private string FormatStatus(TestStatus testStatus)
        {
            switch (testStatus)
            {
                case TestStatus.Completed:
                case TestStatus.Validated:
                case TestStatus.Phlebotomy:
                    return EnumHelper.ValueToString(testStatus, true);
                case TestStatus.Authorized:
                    return ResourceStrings.GetString2(210199);
                default:
                    return EnumHelper.ValueToString(testStatus, true);
            }
        }

        /// <summary>
        /// Returns false with no side effects when ValidateSingleEntry rejects the entry; otherwise
        /// it marks the entry, refreshes ratios for a one-element array, reloads orders and returns
        /// true.
        /// </summary>
        private bool ApplyResult(ResultToxicology result)
        {
            if (!ValidateSingleEntry(result))
            {
                return false;
            }

            MarkDeltaCheckUpdated(result);

            RefreshResultRatios(new[]
                                {
                                    result
                                }
            );

            RefreshOrders();
            return true;
        }

        /// <summary>
        /// Only entries kept by FilterValidatedEntries are marked, yet RefreshResultRatios receives
        /// the whole collection; always returns true.
        /// </summary>
        private bool ApplyResult(IReadOnlyCollection<ResultToxicology> results)
        {
            foreach (ResultToxicology result in FilterValidatedEntries(results))
            {
                MarkDeltaCheckUpdated(result);
            }

            RefreshResultRatios(results);

            RefreshOrders();
            return true;
        }

        private void ReviewCriticalCase(object sender, ItemClickEventArgs e)
        {
            var activeResult = ResultData.GetSelectedRowObjects<ResultToxicology>().FirstOrDefault();
            // The property pattern rejects both a null first row (nothing selected) and a row
            // whose HasCriticalData is false.
            if (activeResult is not {HasCriticalData: true})
            {
                return;
            }

            CollectCriticalInfo(activeResult);
        }

        private void ConfirmApplyAll(object sender, ItemClickEventArgs e)
        {
            List<ResultToxicology> activeResults =
                ResultData.GetSelectedRowObjects<ResultToxicology>().ToList();

            if (!activeResults.Any())
            {
                return;
            }

            // The Yes/No prompt appears only when at least one selected result satisfies
            // IsUpdated2; with none, the reset runs without asking.
            if (activeResults.Any(DelegateCache.Instance.IsUpdated2))
            {
                if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(214439),
                                               ReviewStage.Approved,
                                               MessageBoxButtons.YesNo,
                                               string.Empty,
                                               this) == DialogResult.No)
                {
                    return;
                }
            }

            ResetResults(activeResults);
        }

        private void ApplySingleOrAll(object sender, ItemClickEventArgs e)
        {
            List<ResultToxicology> activeResults =
                ResultData.GetSelectedRowObjects<ResultToxicology>().ToList();
            if (!activeResults.Any())
            {
                return;
            }

            // With one row, the validating single-entry overload is used; with two or more, the
            // batch overload filters them. Both return values are ignored.
            if (activeResults.Count == 1)
            {
                ApplyResult(activeResults.First());
                return;
            }

            ApplyResult(activeResults);
        }

        protected override void ConfirmAndSaveResults(object sender, EventArgs e)
        {
            base.ConfirmAndSaveResults(sender, e);
            // Orders are reloaded only after the base save has run.
            RefreshOrders();
        }

        private void CopyCommentsToRuns(object sender, EventArgs e)
        {
            foreach (EditableResult result in ResultData.GetSelectedRowObjects<EditableResult>().ToList())
            {
                // Each selected row's comments are replaced by the panel text, not appended to.
                result.Comments = CommentPanel.CommentsText;
            }
        }

        protected override void OnResultsSelectionChanged(object sender, SelectedRowsEventArgs args)
        {
            List<ResultToxicology> selectedResults =
                ResultData.GetSelectedRowObjects<ResultToxicology>().ToList();
            // The comment panel is updated before the base handler runs.
            UpdateCommentPanel(selectedResults);
            base.OnResultsSelectionChanged(sender, args);
        }

        private void ApplyFilteredResults(object sender, ItemClickEventArgs e)
        {
            // Runs from every selected order are flattened and cast to ResultToxicology, so a run
            // of any other type throws InvalidCastException; only runs passing IsPendingActive are
            // kept.
            List<ResultToxicology> pendingResults = OrderData.GetSelectedRowObjects<OrderResultEntity>()
                                                             .ToList()
                                                             .SelectMany(DelegateCache.Instance.SelectResultRuns)
                                                             .Cast<ResultToxicology>()
                                                             .Where(DelegateCache.Instance.IsPendingActive)
                                                             .ToList();

            if (!pendingResults.Any())
            {
                return;
            }

            // The batch overload is used even when only one pending result remains, so
            // ValidateSingleEntry is not called here.
            ApplyResult(pendingResults);
        }

        private void UpdateAvailability(object sender, EventArgs e)
        {
            var selectedOrders = OrderData.GetSelectedRowObjects<PatientOrder>().ToList();
            // The flag is true exactly when at least one order is selected.
            OnOrdersChanged(selectedOrders.Any(), selectedOrders);
        }

        protected override void ResetSelection()
        {
            // Replaces the list with an empty one rather than clearing the existing instance.
            comments = new BindingList<OrderResultEntity>();
        }

        protected override void OnShown2()
        {
            cases = new BindingList<ResultToxicology>();
        }

        protected override void ConfigureLoaders()
        {
            // The grid engine is created before the display flags and handlers are set on
            // OrderData.
            OrderData.CreateEngine<OrderResultEntity>(BuildOrderGrid);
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

            // Orders are cast to OrderResultEntity, and each one's results are flattened into a
            // single list.
            List<ResultToxicology> results = orders.Cast<OrderResultEntity>()
                                                   .SelectMany(DelegateCache.Instance.CastResults)
                                                   .ToList();

            // Example: results A and B sharing one order-test key form a single group; if
            // HasSingleResult rejects that group, canApply is false even when A is active and not
            // updated.
            bool canApply = results.Any(DelegateCache.Instance.IsActiveNotUpdated)
                         && results.GroupBy(DelegateCache.Instance.CreateOrderTestKey).All(DelegateCache.Instance.HasSingleResult);

            OrderData.SetExportOptions(canApply, new[]
                                                 {
                                                     ResourceStrings.GetString2(214560)
                                                 }
            );

            // This second option is enabled whenever any order is selected, independent of
            // canApply.
            OrderData.SetExportOptions(orders.Count > 0, new[]
                                                         {
                                                             ResourceStrings.GetString2(214621)
                                                         }
            );
        }

        #endregion
    }
}
