/*
 * Drives how the result-entry screen handles patient orders and their results, which are held in
 * two binding lists that the base form reads as its order and result sources. Edited results are
 * grouped by worksheet and merged into a clone of the first order on that worksheet. That clone is
 * mapped to an editable order DTO, and the result service recomputes its ratios under settings
 * copied from preferences, after which the mapped order goes back to the UI thread. Helpers build
 * a result filter from the screen's check boxes and display mode, render delta-check details as
 * HTML, keep one Updated flag per test across an order's runs, and set bulk-edit and comment-panel
 * state. A concurrency check runs on the UI thread, and its AllValid flag is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Settings;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using System.Text.RegularExpressions;
using System.Data;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry22))]
    internal partial class ResultEntryForm2:ResultEntryForm3
    {
        protected const string EditResultsOrderGridButtonName="barButtonEditResultsOrderGrid";

        private const string
            UpdateResultOrderGridButtonName="barButtonUpdateResultOrderGrid";

        private const string
            HistoryResultGridButtonName="barButtonHistoryResultGrid";

        private const string UpdateResultGridButtonName="barButtonUpdateResultGrid";

        private const string
            DeleteResultGridButtonName="barButtonDeleteResultGrid";

        private const string
            CriticalResultGridButtonName="barButtonCriticalResultGrid";

        private const string
            ReRunResultGridButtonName="barButtonReRunResultGrid";

        /// <summary>
        /// Filled with order id, run number and test, e.g. 42, 2 and "Na" give "Order ID: 42, Run
        /// #2, Test: Na".
        /// </summary>
        private const string OrderRunLabelFormat="Order ID: {0}, Run #{1}, Test: {2}";
        private const OrderStatus DefaultOrderStatus=OrderStatus.ReRun;

        /// <summary>
        /// Contains all orders that are in the ResultEntry app.
        /// </summary>
        private BindingList<RatioOrderResult> Orders;

        /// <summary>
        /// Contains all results that are in the ResultEntry app.
        /// </summary>
        private BindingList<ResultStandardItem> results;

        /// <summary>
        /// The container
        /// </summary>
        private System.ComponentModel.IContainer Components;

        /// <summary>
        /// BuildResultFilter reads its SelectedIndex: 0 keeps results not yet updated, 1 keeps
        /// updated ones, and any other index adds no condition on Updated.
        /// </summary>
        protected RadioGroup DisplayModeGroup;
        private LabelControl infoLabel;
        protected ExpressCommentPanel commentPanel;
        private CheckEdit filterCheckBox;

        public ResultEntryForm2()
        {
            BuildLayout();
            SearchFilter=OrderSearchFilter.CompletedOrders; //Default search criteria
        }

        /// <summary>
        /// Gets the concurrence area associated with the controller
        /// </summary>
        protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.ResultEntry;

        /// <summary>
        /// Both overrides return the binding lists themselves, so the base form sees later changes
        /// to them.
        /// </summary>
        protected override IEnumerable<PatientOrder> OrderDataSource => Orders;

        protected override IEnumerable<EditableResult> ResultDataSource => results;

        /// <summary>
        /// Recomputes ratios once per worksheet present in the changed results; worksheets with no
        /// loaded order are skipped.
        /// </summary>
        private void ApplyResultChanges(IReadOnlyCollection<ResultStandardItem> changedResults)
        {
            var resultList = changedResults.ToList();

            // An empty set returns before the result service is created.
            if (!resultList.Any())
            {
                return;
            }

            // One service instance serves every worksheet group and is disposed after the last
            // one.
            using (var resultServices = ProviderService.Create<ResultStandardServices>())
            {
                //Group results by work sheet
                foreach (var result in from item in resultList
                         group item by item.WorkSheetId)
                {
                    var resultGroup = result;
                    // E.g. if changed results sit on worksheet 7 and two loaded runs hold results
                    // on it, both runs match, and the first of them is cloned.
                    var matchingOrders = (from order in Orders
                                          where order.Results.Any(orderResult => orderResult.WorkSheetId == resultGroup.Key)
                                          select order).ToList();

                    if (!matchingOrders.Any())
                    {
                        continue;
                    }

                    //First Order in Result List
                    var firstOrder = (RatioOrderResult)matchingOrders.First().Clone();

                    //Add results
                    firstOrder.Results = matchingOrders
                       .SelectMany(order => order.Results)
                       .Union(resultGroup)
                       .Cast<EditableResult>()
                       .ToList();

                    // The clone, now carrying every result of the matching orders plus the changed
                    // group, is mapped so the service works on a DTO rather than on the bound
                    // objects.
                    var editableOrder = LIS.Automapper.LISMapper.Instance.Mapper
                        .Map<PatientOrder, OrderResultEditableDTO>(firstOrder);

                    var validationResult =
                        new ResultEntryValidationResult();

                    resultServices.RefreshResultRatio(
                        editableOrder,
                        CreateResultSettings(),
                        ref validationResult);

                    // The context carries the group and the refreshed DTO so that
                    // MapMatchingResults can copy them back on the UI thread.
                    var filterContext = new OrderFilterContext();
                    filterContext.scope = new ResultGroupContext();
                    filterContext.scope.Owner = this;
                    filterContext.scope.Group = resultGroup;
                    filterContext.Order = editableOrder;
                    InvokeOnUiThread3(new Action(filterContext.MapMatchingResults));
                }
            }
        }

        /// <summary>
        /// Flags are cleared before ApplyResultChanges so the service recomputes with them off; the
        /// method always returns true.
        /// </summary>
        private bool ResetResultStates(IReadOnlyCollection<ResultStandardItem> resultItems)
        {
            foreach (var result in resultItems)
            {
                result.Updated = false;
                result.Active = false;
            }

            ApplyResultChanges(resultItems);
            RefreshOrders();
            return true;
        }

        /// <summary>
        /// Returns an HTML fragment for a tooltip-style display, or an empty string when the item
        /// has no delta check.
        /// </summary>
        private string BuildDeltaCheckText(ResultStandardItem item)
        {
            var deltaCheck = item.DeltaCheck;

            if (deltaCheck == null)
            {
                return string.Empty;
            }

            // E.g. DeltaValue 10 with IsPercent prints "10%", otherwise "10 Units"; any alert
            // message is reduced to plain text first.
            return string.Concat(
                "<br/><b>", "Delta Check: ", "</b><br/>",
                "<b>Type: </b>", deltaCheck.IsMore ? "more positive than" : "more negative than", "<br/>",
                "<b>Value: </b>", string.Format("{0}{1}<br/>", deltaCheck.DeltaValue, deltaCheck.IsPercent ? "%" : " Units"),
                string.Format("<b>Days: </b>{0}<br/>", deltaCheck.Days),
                string.IsNullOrEmpty(deltaCheck.AlertMessage) ? "" : LIS.Express.Helpers.HtmlHelper.ExtractPlainText(deltaCheck.AlertMessage),
                "<br/>"
                );
        }

        /// <summary>
        /// Returns null when no condition applies, so callers must handle a missing filter.
        /// </summary>
        private Expression<Func<ResultStandardItem, bool>> BuildResultFilter()
        {
            var filters = new List<Expression<Func<ResultStandardItem, bool>>>();

            if (IncludeOrdersCheck.Checked)
            {
                filters.Add(r => (int)r.Status == 1);
            }

            if (IncludeResultsCheck.Checked)
            {
                if (SelectedIds.Any())
                {
                    // These lambdas read SelectedIds and FilteredIds when the filter runs, not
                    // when it is built.
                    filters.Add(r => SelectedIds.Contains(r.WorkSheetId));
                }

                if (FilteredIds.Any())
                {
                    filters.Add(r => FilteredIds.Contains(r.TestId));
                }
            }

            switch (DisplayModeGroup.SelectedIndex)
            {
                case 0:
                    filters.Add(r => !r.Updated);
                    break;
                case 1:
                    filters.Add(r => r.Updated);
                    break;
            }

            // Conditions are joined pairwise with And, e.g. three filters give (a And b) And c; a
            // single filter is returned as it is.
            return filters.Any() ? filters.Aggregate((left, right) => left.And(right)) : null;
        }

        /// <summary>
        /// Only these five preference flags are copied; the rest of the setting keeps its defaults.
        /// </summary>
        private MIVITIX.Core.DataTransferObjects.Settings.ResultSetting CreateResultSettings()
        {
            return new MIVITIX.Core.DataTransferObjects.Settings.ResultSetting
            {
                AllowCriticalAdditionalInfo = Preferences.AllowCriticalAdditionalInfo,
                ApplyReflexRules = Preferences.ApplyReflexRules,
                CheckDeltaChecks = Preferences.CheckDeltaChecks,
                CheckUnreportableResults = Preferences.CheckUnreportableResults,
                CommentCorrectedResults = Preferences.CommentCorrectedResults
            };
        }

        /// <summary>
        /// Within the order of the given item, Updated is left on exactly one result, the given
        /// one. If no matching result is found in Orders, the flags are left untouched, including
        /// the item's own.
        /// </summary>
        /// <summary>
        /// Finds, in the runs of the item's order, the results of the same test.
        /// </summary>
        private sealed class DeltaCheckContext
        {
            public ResultStandardItem Order;

            internal bool MatchesOrderId(RatioOrderResult order)
            {
                return order.Id == Order.OrderId;
            }

            internal EditableResult FindMatchingResult(RatioOrderResult order)
            {
                return order.Results.FirstOrDefault(result => result.TestId == Order.TestId);
            }
        }

        /// <summary>
        /// Every run whose Id equals the item's OrderId contributes at most its first result with
        /// the same TestId.
        /// </summary>
        private void MarkResultUpdated(ResultStandardItem item)
        {
            var context = new DeltaCheckContext();
            context.Order = item;

            //Get whether there are Updated Results in the Order selected
            var matchingResults =
                Orders
                .Where(context.MatchesOrderId)
                .Select(context.FindMatchingResult);

            // ToList materializes the lazy query before any flag changes; Cast throws if a found
            // result is not a ResultStandardItem.
            var updatedResults =
                matchingResults
                .Where(result => result != null)
                .Cast<ResultStandardItem>()
                .ToList();

            if (!updatedResults.Any())
            {
                return;
            }
            else
            {
                //Set all IsUpdated to false
                foreach (ResultStandardItem result in updatedResults)
                {
                    // The item itself may be in this list, so it is cleared here and set again
                    // below.
                    result.Updated = false;
                }

                //Set this IsUpdated to true
                context.Order.Updated = true;
            }
        }

        /// <summary>
        /// Sets bulk edit and the comment panel from the currently selected results.
        /// </summary>
        private void UpdateCommentPanel(List<ResultStandardItem> orderResults)
        {
            var orderHasUpdatedResults = orderResults.Any(result => result.Updated == true);

            var resultCount = orderResults.Count;

            var hasDuplicateTests = orderResults
                .GroupBy(result => new { result.OrderId, result.TestId })
                .Any(group => group.Count() > 1);

            // E.g. two selected results both for order 7 and test 3 form a duplicate, which turns
            // bulk edit off; an empty selection turns it off too.
            ResultData.AllowBulkEdit = resultCount >= 1 && !hasDuplicateTests;

            // Because resultCount == 1 is checked first, First() is never reached on an empty
            // list.
            var canEditComments = !orderHasUpdatedResults && resultCount == 1 && orderResults.First().HasResult;

            // When editing is not allowed, the panel text is cleared rather than left showing an
            // earlier selection.
            var comments = canEditComments ? orderResults.FirstOrDefault()?.Comments : string.Empty;

            commentPanel.CommentsText = comments;

            commentPanel.Enabled = canEditComments;
        }

        /// <summary>
        /// Returns whatever AllValid holds once the invoke call returns.
        /// </summary>
        private bool ConfirmResultChanges(IReadOnlyCollection<ResultStandardItem> resultItems)
        {
            var context = new ConcurrencyCheckContext();
            context.Owner = this;
            context.Runs = resultItems;
            // Starting at false means the method reports false unless ComputeValidity sets the
            // flag.
            context.AllValid = false;
            InvokeOnUiThread3(new Action(context.ComputeValidity));
            return context.AllValid;
        }
    }
}
