/*
 * Supplies the small selectors, predicates and column-setup callbacks that the result entry form
 * hands to LINQ queries and to GridColumnBuilder2 grids, all as instance methods on one shared
 * Instance. Some of these methods are also cached as static delegate fields, which start null and
 * are filled on first use with the `field ?? (field = Instance.Method)` pattern, so later queries
 * reuse one delegate rather than allocating a new one each time. The methods work over
 * RatioOrderResult orders, their Results and RatioResults collections, ResultStandardItem rows,
 * and ResultDTO/TestRunDTO run data. CreateRunGroup is the one place where several cached
 * delegates are chained: it pulls runs from results, filters them, groups them and reads back the
 * group keys.
 */
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Utils;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static delegate cache; each field stays null until a method here assigns it from
            /// Instance. It is then reused by every later call in the process, so a field must
            /// point at a method with the same meaning as the one that first set it.
            /// </summary>
            public static System.Func<RatioOrderResult, System.Collections.Generic.IEnumerable<EditableResult>> OrderTestRunsAlt;
            public static System.Func<TestRunDTO, bool> ActiveRunFilter;
            /// <summary>
            /// Set lazily by SelectRatioChanges to Instance.EntryHasChanges.
            /// </summary>
            public static System.Func<ResultStandardItem, bool> ChangedEntryFilter;
            public static System.Func<TestResultItem, bool> TypedEntryMatches;
            public static System.Func<TestResultItem, bool> TypedEntryFlag;

            internal int SelectEntryOrderId(ResultStandardItem item)
            {
                return item.OrderId;
            }

            internal int SelectId(ResultStandardItem item)
            {
                return item.Id;
            }

            internal IEnumerable<ResultStandardItem> SelectRatioResultsThree(RatioOrderResult order)
            {
                return order.RatioResults;
            }

            internal int SelectEntryId(ResultStandardItem item)
            {
                return item.Id;
            }

            /// <summary>
            /// Ratio results (TestType.TestRatio) are copied in their own pass; these split the
            /// loaded records into ratio and non-ratio ones.
            /// </summary>
            internal bool IsNotTypeTwo(TestResultItem item)
            {
                return item.Type != TestType.TestRatio;
            }

            internal bool IsTypeTwoTyped(TestResultItem item)
            {
                return item.Type == TestType.TestRatio;
            }

            internal bool IsTestTypeTwo(ResultStandardItem item)
            {
                return item.Type == TestType.TestRatio;
            }

            /// <summary>
            /// Filled in by CreateRunGroup on first call. GroupTestRunCount ends up pointing at
            /// GetRunGroupKey, ResultTestRuns at SelectRuns, and RunNumberSelector at GetRunNumber.
            /// </summary>
            public static System.Func<IGrouping<int, TestRunDTO>, int> GroupTestRunCount;
            public static System.Func<ResultDTO, IEnumerable<TestRunDTO>> ResultTestRuns;
            public static System.Func<TestRunDTO, int> RunNumberSelector;
            /// <summary>
            /// Single shared instance whose methods back every cached delegate above; the class
            /// keeps no instance state, so one instance serves all callers.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool IsNotNull2(EditableResult result)
            {
                return result != null;
            }

            /// <summary>
            /// Lets through every validation error except ManualValueOutOfRange and InvalidValue.
            /// For example, an entry whose Item1 is InvalidValue yields false, and any other error
            /// code yields true. The string in Item2 is not looked at.
            /// </summary>
            internal bool IsErrorAllowed((ResultEntryValidationResult.ResultEntryValidationError, string) entry)
            {
                return entry.Item1 != ResultEntryValidationResult.ResultEntryValidationError.ManualValueOutOfRange
                    && entry.Item1 != ResultEntryValidationResult.ResultEntryValidationError.InvalidValue;
            }

            internal bool IsNotNullRun(EditableResult result)
            {
                return result != null;
            }

            internal bool IsCriticalUncommented(ResultStandardItem item)
            {
                return item.IsUncommentedCritical;
            }

            internal bool HasDeltaEntry(ResultStandardItem item)
            {
                return item.HasDelta;
            }

            /// <summary>
            /// Builds a deferred query over the order's ratio results. It keeps only items whose
            /// HasChanges is set and turns each one into a result through a ResultRunFactory made
            /// for this call.
            /// </summary>
            internal IEnumerable<ResultStandardItem> SelectRatioChanges(RatioOrderResult order)
            {
                var factory = new ResultRunFactory();
                // Run is assigned before the query is built, because the source collection is read
                // through factory.Run on the next line.
                factory.Run = order;
                // Where and Select are deferred, so filtering and CreateResultFromRun run only
                // when the caller enumerates. Every enumeration of the returned sequence reuses
                // this same factory.
                return factory.Run.RatioResults
                    .Where(ChangedEntryFilter ?? (ChangedEntryFilter = Instance.EntryHasChanges))
                    .Select(factory.CreateResultFromRun);
            }

            internal bool EntryHasChanges(ResultStandardItem item)
            {
                return item.HasChanges;
            }

            internal IEnumerable<EditableResult> GetResults(RatioOrderResult order)
            {
                return order.Results;
            }

            /// <summary>
            /// True if any one of the seven specific change flags is set; the check stops at the
            /// first true flag. The general HasChanges flag is not part of this test, so an item
            /// with only HasChanges set returns false here.
            /// </summary>
            internal bool HasAnyChange(ResultStandardItem item)
            {
                return item.HasActiveChange
                    || item.HasCommentsChange
                    || item.HasFlagChange
                    || item.HasReportAsChange
                    || item.HasCutOffChange
                    || item.HasSpecialResultChange
                    || item.HasDeltaChange;
            }

            internal IEnumerable<EditableResult> GetResultList(RatioOrderResult order)
            {
                return order.Results;
            }

            /// <summary>
            /// All three flags must be set. For example, an item that is Updated and HasChanges but
            /// has no HasResult returns false.
            /// </summary>
            internal bool IsUpdatedWithResult(ResultStandardItem item)
            {
                return item.Updated && item.HasChanges && item.HasResult;
            }

            /// <summary>
            /// Pairs the item's own Id with its TestId. The OrderTestKey builders further down pair
            /// OrderId with TestId instead, so the two key kinds group rows differently.
            /// </summary>
            internal OrderTestKey2<int, int> CreateOrderTestKey2(ResultStandardItem item)
            {
                return new OrderTestKey2<int, int>(item.Id, item.TestId);
            }

            /// <summary>
            /// GroupBy never produces an empty group, so First cannot throw here. Which item is
            /// kept depends on the order of the source sequence.
            /// </summary>
            internal ResultStandardItem FirstOfGroup(IGrouping<OrderTestKey2<int, int>, ResultStandardItem> group)
            {
                return group.First();
            }

            internal IEnumerable<OrderInternalCommentDTO> GetInternalComments(RatioOrderResult order)
            {
                return order.InternalComments;
            }

            internal int GetResultSetId(RatioOrderResult order)
            {
                return order.Id;
            }

            internal bool IsUpdated(ResultStandardItem item)
            {
                return item.Updated;
            }

            internal int GetTestId(EditableResult result)
            {
                return result.TestId;
            }

            internal bool HasChangesFlag(ResultStandardItem item)
            {
                return item.HasChanges;
            }

            /// <summary>
            /// Groups rows by order and run number. For example, items with OrderId 7 and RunNumber
            /// 1 and 2 fall into two separate keys.
            /// </summary>
            internal OrderRunKey<int, int> CreateOrderRunKey(ResultStandardItem item)
            {
                return new OrderRunKey<int, int>(item.OrderId, item.RunNumber);
            }

            internal int GetEntryId(ResultStandardItem item)
            {
                return item.Id;
            }

            internal IEnumerable<EditableResult> GetRunResults(RatioOrderResult order)
            {
                return order.Results;
            }

            internal int GetRunId(EditableResult result)
            {
                return result.Id;
            }

            internal IEnumerable<EditableResult> GetResultRuns(RatioOrderResult order)
            {
                return order.Results;
            }

            /// <summary>
            /// Selects rows that are still active but not yet updated; the same test is repeated in
            /// IsActiveNotUpdatedEntry for ResultStandardItem queries.
            /// </summary>
            internal bool IsActiveNotUpdated(ResultStandardItem item)
            {
                return !item.Updated && item.Active;
            }

            internal int GetSetId(PatientOrder order)
            {
                return order.Id;
            }

            internal IEnumerable<EditableResult> GetAllResults2(RatioOrderResult order)
            {
                return order.Results;
            }

            internal IEnumerable<ResultStandardItem> GetRatioResults(RatioOrderResult order)
            {
                return order.RatioResults;
            }

            internal IEnumerable<EditableResult> GetResultsSource(RatioOrderResult order)
            {
                return order.Results;
            }

            internal bool IsUpdatedFlag(ResultStandardItem item)
            {
                return item.Updated;
            }

            /// <summary>
            /// Hidden column that still drives a descending sort of the order grid.
            /// HideFromCustomization keeps users from bringing it back through the column chooser.
            /// </summary>
            internal void ConfigureSortOrder(GridColumnBuilder2<RatioOrderResult, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514))
                    .WithVisible(false)
                    .HideFromCustomization()
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureFlagColumn(GridColumnBuilder2<RatioOrderResult, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396907)).WithWidth(90).WithVisible(false);
            }

            internal void ConfigureStringColumn(GridColumnBuilder2<RatioOrderResult, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
            }

            internal void ConfigureIntColumn(GridColumnBuilder2<RatioOrderResult, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396998)).WithWidth(90);
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<RatioOrderResult, string> column)
            {
                column.WithWidth(80);
            }

            /// <summary>
            /// ConfigureDateColumn, ConfigureDateTimeColumn and ConfigureNullableDateColumn all use
            /// the same display-format resource. Changing that one resource changes the date
            /// display of every order date column that uses them.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<RatioOrderResult, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureTextColumn(GridColumnBuilder2<RatioOrderResult, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151094));
            }

            internal void ConfigureDateTimeColumn(GridColumnBuilder2<RatioOrderResult, DateTime> column)
            {
                column.WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Filtering and sorting are turned off for this column. Its width follows the cells
            /// currently displayed rather than a fixed WithWidth value.
            /// </summary>
            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<RatioOrderResult, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281))
                    .WithAllowFilter(false)
                    .WithAllowSort(false)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureCaptionColumn(GridColumnBuilder2<RatioOrderResult, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109878));
            }

            /// <summary>
            /// Sets only alignment; the column gets no caption or width from here.
            /// </summary>
            internal void ConfigureStatusColumn(GridColumnBuilder2<RatioOrderResult, OrderStatus> column)
            {
                column.WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            internal string GetStatusText(OrderStatus status)
            {
                return status.ValueToString(true);
            }

            internal void ConfigureNullableDateColumn(GridColumnBuilder2<RatioOrderResult, DateTime?> column)
            {
                column.WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Cast is deferred and throws InvalidCastException during enumeration if any element
            /// of Results is not a ResultStandardItem.
            /// </summary>
            internal IEnumerable<ResultStandardItem> CastResults(RatioOrderResult order)
            {
                return order.Results.Cast<ResultStandardItem>();
            }

            internal bool IsActiveNotUpdatedEntry(ResultStandardItem item)
            {
                return !item.Updated && item.Active;
            }

            internal OrderTestKey<int, int> CreateOrderTestKeyEntry(ResultStandardItem item)
            {
                return new OrderTestKey<int, int>(item.OrderId, item.TestId);
            }

            /// <summary>
            /// Since every GroupBy group holds at least one item, this is true exactly when the
            /// (OrderId, TestId) pair occurs once. HasMultipleEntries is its exact complement.
            /// </summary>
            internal bool HasSingleEntry(IGrouping<OrderTestKey<int, int>, ResultStandardItem> group)
            {
                return group.Count() <= 1;
            }

            internal OrderTestKey<int, int> CreateOrderTestPairKey(ResultStandardItem item)
            {
                return new OrderTestKey<int, int>(item.OrderId, item.TestId);
            }

            /// <summary>
            /// True for an (OrderId, TestId) pair seen two or more times. For example, two rows
            /// with OrderId 7 and TestId 12 form one group with Count 2.
            /// </summary>
            internal bool HasMultipleEntries(IGrouping<OrderTestKey<int, int>, ResultStandardItem> group)
            {
                return group.Count() > 1;
            }

            internal int GetResultKeyId(RatioOrderResult order)
            {
                return order.Id;
            }

            internal int GetOrderId(ResultDTO result)
            {
                return result.OrderId;
            }

            /// <summary>
            /// Builds a summary for one order. The key is the OrderId the results were grouped on,
            /// and the list holds the distinct run numbers of that order's active, instrument-bound
            /// runs. Example: results A and B of order 5 have runs (A: run 1 active with instrument
            /// 3, run 2 inactive; B: run 1 active with instrument 4, run 2 active with no
            /// instrument). Only the two run-1 entries pass SelectRuns, they group under run number
            /// 1, and the summary is (5, [1]).
            /// </summary>
            internal GroupSummary<int, List<int>> CreateRunGroup(IGrouping<int, ResultDTO> group)
            {
                // Each stage's delegate is cached on first use. GroupBy keeps run numbers in the
                // order they first appear across the order's results.
                var runNumbers = group
                    .SelectMany(ResultTestRuns ?? (ResultTestRuns = Instance.SelectRuns))
                    .GroupBy(RunNumberSelector ?? (RunNumberSelector = Instance.GetRunNumber))
                    .Select(GroupTestRunCount ?? (GroupTestRunCount = Instance.GetRunGroupKey))
                    .ToList();
                // ToList above forces the query, so the summary holds a fixed list rather than a
                // lazy sequence.
                return new GroupSummary<int, List<int>>(group.Key, runNumbers);
            }

            internal IEnumerable<TestRunDTO> SelectRuns(ResultDTO result)
            {
                // Keeps only runs that are both active and tied to an instrument, using the cached
                // ActiveRunFilter.
                return result.Runs.Where(ActiveRunFilter ?? (ActiveRunFilter = Instance.IsActiveRunWithInstrument));
            }

            internal bool IsActiveRunWithInstrument(TestRunDTO run)
            {
                return run.Active && run.InstrumentId.HasValue;
            }

            internal int GetRunNumber(TestRunDTO run)
            {
                return run.RunNumber;
            }

            /// <summary>
            /// Returns the run number that keyed the group, not its size. This is why
            /// CreateRunGroup ends up with a list of distinct run numbers.
            /// </summary>
            internal int GetRunGroupKey(IGrouping<int, TestRunDTO> group)
            {
                return group.Key;
            }

            /// <summary>
            /// Uses the same caption resource and hiding as ConfigureSortOrder but sets no sort
            /// order, so this column does not sort the item grid.
            /// </summary>
            internal void ConfigureDefaultSort(GridColumnBuilder2<ResultStandardItem, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514))
                    .WithVisible(false)
                    .HideFromCustomization();
            }

            internal void ConfigureCommentsColumn(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(172419)).WithAllowFocus(false);
            }

            /// <summary>
            /// Report-as, cut-off, flag, delta-check and unit are shown for reading only.
            /// </summary>
            internal void ConfigureIncludes(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithAllowFocus(false);
            }

            /// <summary>
            /// ConfigureFilter, ExcludeDeleted, SetLimit and IncludeTests each do the same single
            /// step as ConfigureIncludes: they stop the column from taking focus and set no
            /// caption.
            /// </summary>
            internal void ConfigureFilter(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithAllowFocus(false);
            }

            internal void ExcludeDeleted(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithAllowFocus(false);
            }

            internal void SetLimit(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithAllowFocus(false);
            }

            internal void IncludeTests(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithAllowFocus(false);
            }

            /// <summary>
            /// The reference range, comments, status, order and sort columns are set up as in the
            /// standard result entry grid of ResultEntryForm.
            /// </summary>
            internal void IncludeResults(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396263)).WithAllowFocus(false);
            }

            internal void IncludeRatios(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(397046)).WithAllowFocus(false);
            }

            /// <summary>
            /// Shares its caption resource with ConfigureNameColumn2, so both columns show the same
            /// header text.
            /// </summary>
            internal void ConfigureStatusColumn2(GridColumnBuilder2<ResultStandardItem, MIVITIX.Core.Shared.Enums.TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithAllowFocus(false);
            }

            internal void ConfigureActiveFlag(GridColumnBuilder2<ResultStandardItem, bool> column)
            {
                column.WithAllowFocus(false);
            }

            internal void ConfigureNameColumn2(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithAllowFocus(false);
            }

            internal void ConfigureCountColumn2(GridColumnBuilder2<ResultStandardItem, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).WithAllowFocus(false);
            }

            internal void ConfigureTextColumn2(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6824)).WithVisible(false).WithAllowFocus(false);
            }

            internal void ConfigureSortOrder2(GridColumnBuilder2<ResultStandardItem, int> column)
            {
                // Hidden, non-customizable column that sorts the item grid in ascending order.
                // Together with ConfigureSortOrder it sets the default row order of both grids.
                column.WithCaption(ResourceStrings.GetString2(221224)).WithSortOrder(ColumnSortOrder.Ascending).WithAllowFocus(false).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureNoteColumn(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200).WithAllowFocus(false);
            }

            internal void ConfigureCountColumn(GridColumnBuilder2<ResultStandardItem, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396998)).WithWidth(90).WithAllowFocus(false);
            }

            internal void ConfigureLabelColumn(GridColumnBuilder2<ResultStandardItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(145280)).WithWidth(90).WithAllowFocus(false);
            }

            /// <summary>
            /// Ignores the item and returns the shared Brushes.Salmon instance. Callers must not
            /// dispose it, because system brushes throw when disposed.
            /// </summary>
            internal Brush GetSalmonBrush(ResultStandardItem item)
            {
                return Brushes.Salmon;
            }
        }
    }
}
