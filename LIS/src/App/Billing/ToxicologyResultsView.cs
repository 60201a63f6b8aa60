/*
 * Drives a toxicology result-entry screen built on ResultEntryForm3, keeping loaded orders and
 * result rows in two binding lists that the base form gets through the OrderDataSource and
 * ResultDataSource overrides. Resetting results clears their flags and recomputes ratios for each
 * test: it merges one order's results into a clone and passes it to ResultToxicologyServices on
 * the UI thread, then reloads the orders. A result filter expression is built from the include
 * checkboxes, the selected worksheet and test ids, and the display mode. Smaller helpers format
 * delta-check HTML, control the comment panel and decide whether a row needs a comment.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Utils;
using LIS.Automapper;
using LIS.Express.Controls;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;

namespace App.Billing
{
    [Area(typeof(ResourceEntry07))]
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        #region Constants
        protected const string EditOrderGridButtonName2 = "barButtonEditResultsOrderGrid";
        private const string UpdateOrderGridButtonName = "barButtonUpdateResultOrderGrid";
        private const string HistoryGridButtonName = "barButtonHistoryResultGrid";
        private const string UpdateGridButtonName = "barButtonUpdateResultGrid";
        private const string DeleteGridButtonName = "barButtonDeleteResultGrid";
        private const string CriticalGridButtonName = "barButtonCriticalResultGrid";
        private const string ReRunGridButtonName = "barButtonReRunResultGrid";
        private const string OrderLabelFormat = "Order ID: {0}, Run #{1}, Test: {2}";
        private const OrderStatus DefaultOrderStatus = (OrderStatus)15;
        #endregion

        #region Fields
        /// <summary>
        /// Set by LoadToxicologyText from the result settings, falling back to the enum's text only
        /// when the stored value is null.
        /// </summary>
        private string consistentToxicology;
        private string inconsistentToxicology;
        /// <summary>
        /// Orders whose Results lists are searched by test id during ratio refresh and delta-check
        /// marking.
        /// </summary>
        private BindingList<OrderResultEntity> comments;
        private BindingList<ResultToxicology> cases;
        private IContainer components;
        protected RadioGroup DisplayModeGroup;
        private LabelControl hintLabel;
        protected ExpressCommentPanel CommentPanel;
        private CheckEdit additionalInfoCheckEdit;
        #endregion

        #region Constructor
        public ToxicologyResultsView()
        {
            InitializeComponent();
            LoadToxicologyText();
            SearchFilter = (OrderSearchFilter)3;
        }

        #endregion

        #region Protected Properties

        protected override ConcurrenceArea ConcurrenceArea => (ConcurrenceArea)8;

        protected override IEnumerable<PatientOrder> OrderDataSource => comments;

        protected override IEnumerable<EditableResult> ResultDataSource => cases;

        #endregion

        #region Private Methods

        /// <summary>
        /// Empty input returns before any service is created. Otherwise one
        /// ResultToxicologyServices instance serves every test group and is disposed when the
        /// method returns.
        /// </summary>
        private void RefreshResultRatios(IReadOnlyCollection<ResultToxicology> resultsToProcess)
        {
            var selectedResults = resultsToProcess.ToList();

            if (!selectedResults.Any())
            {
                return;
            }

            using var resultToxicologyServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultToxicologyServices>();

            // For each test id, the orders that contain that test are collected and the first one
            // is cloned. The clone's Results becomes the group's rows unioned with all results of
            // those orders, so rows already in an order appear once. For example, two selected
            // rows for one test plus orders holding 3 and 2 results give at most 7 entries.
            foreach (var group in selectedResults.GroupBy(m => m.TestId))
            {
                void UpdateResults()
                {
                    var selectedOrders = comments.Where(m => m.Results.Any(r => r.TestId == group.Key)).ToList();

                    if (selectedOrders.Any())
                    {
                        // Results is reassigned on the clone, so the order held in comments keeps
                        // its own Results reference.
                        var recalculationResultEntry = (OrderResultEntity)selectedOrders.First().Clone();

                        recalculationResultEntry.Results = group.Cast<EditableResult>()
                            .Union(selectedOrders.Where(m => m.Results.Any())
                                .SelectMany(m => m.Results)).ToList();
                        
                        var recalculationResultEntryEditable =  
                            LISMapper.Instance.Mapper.Map<PatientOrder, OrderResultEditableDTO>(recalculationResultEntry);

                        var resultEntryValidationResult = new ResultEntryValidationResult();
                        
                        // Current preferences are snapshotted for each call through
                        // CreateResultSetting.
                        resultToxicologyServices.RefreshResultRatio(recalculationResultEntryEditable, CreateResultSetting(), ref resultEntryValidationResult);
                    }
                }
                
                // Runs once for each test group through InvokeOnUiThread3, because the local
                // function reads the bound comments list.
                InvokeOnUiThread3(UpdateResults);
            }
        }

        /// <summary>
        /// Clears Updated and Active before recomputing ratios, so the service sees the reset
        /// state, and only then reloads orders. Returns true in every case.
        /// </summary>
        private bool ResetResults(IReadOnlyCollection<ResultToxicology> selectedResults)
        {
            foreach (var result in selectedResults)
            {
                result.Updated = false;
                result.Active = false;
            }

            RefreshResultRatios(selectedResults);

            RefreshOrders();

            return true;
        }

        /// <summary>
        /// A null DeltaCheck gives an empty string. For IsMore true, DeltaValue 10, IsPercent true
        /// and Days 30, the text reads "Flagged: More", "Delta: 10 over percent", "Days: 30". Any
        /// alert message follows the days as plain text with no break before it.
        /// </summary>
        private string BuildDeltaCheckText(ResultToxicology ed)
        {
            var deltaCheck = ed.DeltaCheck;

            if (deltaCheck == null)
            {
                return string.Empty;
            }

            return "<b><u>Delta Check</u></b> <br />" + "<b>Flagged:</b> " + (deltaCheck.IsMore ? "More" : "Less") + "<br />" +
                          "<b>Delta:</b> " + string.Format("{0} over {1}", deltaCheck.DeltaValue, deltaCheck.IsPercent ? "percent" : "number") + 
                          "<br />" + string.Format("<b>Days:</b> {0}", deltaCheck.Days) +  (string.IsNullOrEmpty(deltaCheck.AlertMessage) ? "" : HtmlHelper.ExtractPlainText(deltaCheck.AlertMessage)) + "<br />";
        }

        /// <summary>
        /// Each enabled condition adds one predicate, and the predicates are joined with And. When
        /// none applies, null is returned instead of an always-true filter.
        /// </summary>
        private Expression<Func<ResultToxicology, bool>> BuildResultFilter()
        {
            var expressions = new List<Expression<Func<ResultToxicology, bool>>>();

            if (IncludeOrdersCheck.Checked)
            {
                expressions.Add(m => (int)m.Status == 1);
            }

            if (IncludeResultsCheck.Checked)
            {
                // An empty id list adds no condition, so it matches everything rather than
                // nothing. The lambdas capture the SelectedIds and FilteredIds properties, which
                // are read when the filter is evaluated.
                if (SelectedIds.Any())
                {
                    expressions.Add(m => SelectedIds.Contains(m.WorkSheetId));
                }

                if (FilteredIds.Any())
                {
                    expressions.Add(m => FilteredIds.Contains(m.TestId));
                }
            }

            // Index 0 keeps rows that are not updated and index 1 keeps updated rows. Any other
            // index adds no condition.
            switch (DisplayModeGroup.SelectedIndex)
            {
                case 0:
                    expressions.Add(m => !m.Updated);
                    break;
                case 1:
                    expressions.Add(m => m.Updated);
                    break;
            }
             
            if (!expressions.Any())
            {
                return null;
            }

            return expressions.Aggregate((current, next) => current.And(next));
        }

        private ResultSetting CreateResultSetting()
        {
            return new ResultSetting
                                        {
                ApplyReflexRules = Preferences.ApplyReflexRules,
                CheckDeltaChecks = Preferences.CheckDeltaChecks,
                CheckUnreportableResults = Preferences.CheckUnreportableResults,
                CommentCorrectedResults = Preferences.CommentCorrectedResults,
                AllowCriticalAdditionalInfo = Preferences.AllowCriticalAdditionalInfo
            };
        }

        private void LoadToxicologyText()
        {
            ResultRulesSettings applicationSetting = SettingsStore.GetResultSetting();
            // Only null falls back to the default, so a stored empty string is kept as is.
            consistentToxicology = applicationSetting.ConsistentToxicology ?? ((ToxicologyRxVerification)1).ValueToString(true);
            inconsistentToxicology = applicationSetting.InconsistentToxicology ?? ((ToxicologyRxVerification)2).ValueToString(true);
        }

        /// <summary>
        /// Finds, in the runs of the target's order, the results of the same test.
        /// </summary>
        private sealed class DeltaCheckContext
        {
            /// <summary>
            /// Must be set before MatchesOrder or FindMatchingResult is used, because both compare
            /// against its OrderId and TestId.
            /// </summary>
            public ResultToxicology Target;

            internal bool MatchesOrder(OrderResultEntity order)
            {
                return order.Id == Target.OrderId;
            }

            /// <summary>
            /// Returns only the first result in the order with the target's test, or null if there
            /// is none.
            /// </summary>
            internal EditableResult FindMatchingResult(OrderResultEntity order)
            {
                return order.Results.FirstOrDefault(result => result.TestId == Target.TestId);
            }
        }

        /// <summary>
        /// Among orders with the target's id, the matching result of each has Updated cleared, and
        /// then the target is flagged. If the target is itself in that list, the order of these
        /// steps leaves it true. If nothing matches, the target is left unchanged.
        /// </summary>
        private void MarkDeltaCheckUpdated(ResultToxicology result)
        {
            var context = new DeltaCheckContext { Target = result };

            var relatedResults = comments.Where(context.MatchesOrder)
                .Select(context.FindMatchingResult)
                .Where(m => m != null)
                .Cast<ResultToxicology>()
                .ToList();

            if (!relatedResults.Any())
            {
                return;
            }

            foreach (var relatedResult in relatedResults)
            {
                relatedResult.Updated = false;
            }

            context.Target.Updated = true;
        }

        private void UpdateCommentPanel(List<ResultToxicology> testRuns)
        {
            var anyLocked = testRuns.Any(DelegateCache.Instance.IsEntryLocked);
            var count = testRuns.Count;
            // The panel is editable only when exactly one run is selected, it is not locked and it
            // has a result. For example, two selected runs give count 2, so the text is cleared
            // and the panel is disabled.
            var editable = !anyLocked && count == 1 && testRuns.First().HasResult;

            CommentPanel.CommentsText = editable ? testRuns.FirstOrDefault()?.Comments : string.Empty;
            CommentPanel.Enabled = editable;
        }

        private bool ValidateResults(IReadOnlyCollection<ResultToxicology> results)
        {
            // AllUpdated starts false and is set by ComputeAllUpdated, which runs on the UI
            // thread. The method returns whatever value that call leaves.
            var scope = new AggregateScope
            {
                Owner = this,
                Entries = results,
                AllUpdated = false
            };

            InvokeOnUiThread3(scope.ComputeAllUpdated);

            return scope.AllUpdated;
        }

        private string ClearPlaceholder(string value)
        {
            // The comparison ignores case, and an equal value becomes empty. A null value is not
            // equal, so it is returned unchanged as null.
            if (!ResourceStrings.GetString2(214135).Equals(value, StringComparison.InvariantCultureIgnoreCase))
            {
                return value;
            }

            return string.Empty;
        }
        
        private bool RequiresComment(ResultToxicology currentRow)
        {
            // Returns true when critical additional info is allowed and the row is an uncommented
            // critical. Otherwise it returns IsUnreportableResult, but only if unreportable
            // checking is on, and false if it is off.
            if (!Preferences.AllowCriticalAdditionalInfo || !currentRow.IsUncommentedCritical)
            {
                if (Preferences.CheckUnreportableResults)
                {
                    return currentRow.IsUnreportableResult;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        #endregion
    }
}
