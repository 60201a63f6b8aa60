/*
 * Supplies small named callbacks that the toxicology results view passes to LINQ queries and to
 * grid column builders, so each one is a method on a nested cache object instead of an inline
 * lambda. The selectors read orders and results. They pull result collections, internal comments
 * and ratio results out of an order, test change and update flags on a result, and build composite
 * keys from order, run and test numbers. The column methods take a builder for either the order
 * grid or the result grid and chain caption, width, visibility, focus, filter and sort settings.
 * Captions and date formats come from numbered resource strings, and none of these members read or
 * write state of their own, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// True when any one of eight per-field change flags is set. The || chain stops at the
            /// first true flag, so later properties are not read. A result with only HasChanges or
            /// Updated set, and none of these eight, gives false.
            /// </summary>
            internal bool HasAnyChange(ResultToxicology result)
            {
                return result.HasActiveChange
                    || result.HasCommentsChange
                    || result.HasFlagChange
                    || result.HasReportAsChange
                    || result.HasCutOffChange
                    || result.HasSpecialResultChange
                    || result.HasRxVerificationChange
                    || result.HasDeltaChange;
            }

            /// <summary>
            /// Returns whatever the order's Results property yields, unfiltered.
            /// SelectResultsForGrouping, SelectResultRuns, SelectResultItems and
            /// SelectResultEntries return the same thing.
            /// </summary>
            internal IEnumerable<EditableResult> SelectResults(OrderResultEntity order)
            {
                return order.Results;
            }

            /// <summary>
            /// All three flags must hold. A result that is Updated with HasChanges but no HasResult
            /// gives false, as does one with a result whose Updated flag is clear.
            /// </summary>
            internal bool IsUpdatedWithResult(ResultToxicology result)
            {
                return result.Updated && result.HasChanges && result.HasResult;
            }

            internal IEnumerable<OrderInternalCommentDTO> SelectInternalComments(OrderResultEntity order)
            {
                return order.InternalComments;
            }

            /// <summary>
            /// The order's own Id serves as the group id; GetGroupId returns the same value.
            /// </summary>
            internal int GetResultGroupId(OrderResultEntity order)
            {
                return order.Id;
            }

            /// <summary>
            /// Same test as IsUpdatedChange: only the Updated flag, with no check of HasChanges.
            /// </summary>
            internal bool IsUpdated2(ResultToxicology result)
            {
                return result.Updated;
            }

            internal int GetTestId(EditableResult result)
            {
                return result.TestId;
            }

            internal bool HasPendingChanges(ResultToxicology result)
            {
                return result.HasChanges;
            }

            /// <summary>
            /// Builds the key from order id first and run number second, so results are told apart
            /// by both, e.g. order 12 run 1 versus order 12 run 2.
            /// </summary>
            internal OrderRunKey<int, int> SelectOrderRunKey(ResultToxicology result)
            {
                return new OrderRunKey<int, int>(result.OrderId, result.RunNumber);
            }

            internal int GetChangeId(ResultToxicology result)
            {
                return result.Id;
            }

            internal IEnumerable<EditableResult> SelectResultsForGrouping(OrderResultEntity order)
            {
                return order.Results;
            }

            /// <summary>
            /// This is the result's own Id, not a run number; GetRunNumber reads the run number
            /// from a TestRunDTO.
            /// </summary>
            internal int GetRunId(EditableResult result)
            {
                return result.Id;
            }

            internal IEnumerable<EditableResult> SelectResultRuns(OrderResultEntity order)
            {
                return order.Results;
            }

            /// <summary>
            /// Active results not yet marked Updated; IsActiveNotUpdated applies the identical
            /// test.
            /// </summary>
            internal bool IsPendingActive(ResultToxicology result)
            {
                return !result.Updated && result.Active;
            }

            /// <summary>
            /// Takes a PatientOrder rather than an OrderResultEntity and returns its Id.
            /// </summary>
            internal int GetChangeSetId(PatientOrder order)
            {
                return order.Id;
            }

            internal IEnumerable<EditableResult> SelectResultItems(OrderResultEntity order)
            {
                return order.Results;
            }

            /// <summary>
            /// Unlike the Results selectors, this one is already typed as ResultToxicology and
            /// needs no cast.
            /// </summary>
            internal IEnumerable<ResultToxicology> SelectRatioResults(OrderResultEntity order)
            {
                return order.RatioResults;
            }

            internal IEnumerable<EditableResult> SelectResultEntries(OrderResultEntity order)
            {
                return order.Results;
            }

            internal bool IsUpdatedChange(ResultToxicology result)
            {
                return result.Updated;
            }

            /// <summary>
            /// The id column is hidden and cannot be brought back through column customization, yet
            /// it carries a descending sort order.
            /// </summary>
            internal void ConfigureSortedIdColumn(GridColumnBuilder2<OrderResultEntity, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514))
                    .WithVisible(false)
                    .HideFromCustomization()
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// A bool column is set to width 90 but starts hidden.
            /// </summary>
            internal void ConfigureQuantityColumn(GridColumnBuilder2<OrderResultEntity, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396907)).WithWidth(90).WithVisible(false);
            }

            internal void ConfigureCaptionColumn(GridColumnBuilder2<OrderResultEntity, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
            }

            internal void ConfigureOrderColumn(GridColumnBuilder2<OrderResultEntity, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396998)).WithWidth(90);
            }

            internal void ConfigureSummaryColumn(GridColumnBuilder2<OrderResultEntity, string> column)
            {
                column.WithWidth(80);
            }

            /// <summary>
            /// Resource 13978 is the display format shared by the three date columns here, so they
            /// format alike.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<OrderResultEntity, System.DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureNoteColumn(GridColumnBuilder2<OrderResultEntity, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151094));
            }

            internal void ConfigureDateValue(GridColumnBuilder2<OrderResultEntity, System.DateTime> column)
            {
                column.WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Filtering and sorting are turned off, and width uses the Windows Forms
            /// DisplayedCells mode, which fits the column to the cells of the rows currently shown.
            /// </summary>
            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<OrderResultEntity, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281))
                    .WithAllowFilter(false)
                    .WithAllowSort(false)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureReadOnlyColumn(GridColumnBuilder2<OrderResultEntity, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109878));
            }

            /// <summary>
            /// Only alignment is set here: near horizontally, centered vertically.
            /// </summary>
            internal void ConfigureStatusColumn(GridColumnBuilder2<OrderResultEntity, OrderStatus> column)
            {
                column.WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Hands the status to EnumHelper.ValueToString with its second argument set to true.
            /// </summary>
            internal string GetStatusText(OrderStatus status)
            {
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<OrderStatus>(status, true);
            }

            internal void ConfigureDateFilter(GridColumnBuilder2<OrderResultEntity, System.DateTime?> column)
            {
                column.WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Cast is deferred, so an element that is not a ResultToxicology throws
            /// InvalidCastException only when the sequence is enumerated, not when this returns.
            /// </summary>
            internal IEnumerable<ResultToxicology> CastResults(OrderResultEntity order)
            {
                return order.Results.Cast<ResultToxicology>();
            }

            internal bool IsActiveNotUpdated(ResultToxicology result)
            {
                return !result.Updated && result.Active;
            }

            /// <summary>
            /// Keys on order id and test id, so results for the same test on the same order share a
            /// key whatever their run.
            /// </summary>
            internal OrderTestKey<int, int> CreateOrderTestKey(ResultToxicology result)
            {
                return new OrderTestKey<int, int>(result.OrderId, result.TestId);
            }

            /// <summary>
            /// GroupBy never yields an empty group, so this is true exactly when one result exists
            /// for the order-test key. Two entries for the same test on one order make it false.
            /// </summary>
            internal bool HasSingleResult(IGrouping<OrderTestKey<int, int>, ResultToxicology> group)
            {
                return group.Count() <= 1;
            }

            internal int GetGroupId(OrderResultEntity order)
            {
                return order.Id;
            }

            /// <summary>
            /// Reads the order id from a result DTO.
            /// </summary>
            internal int GetResultOrderId(ResultDTO result)
            {
                return result.OrderId;
            }

            /// <summary>
            /// Flattens the active, instrument-bound runs of every result in the group, groups them
            /// by run number and keeps each distinct number in the order it first appears. Example:
            /// group key 7 with active instrument runs numbered 1, 2 and 1, plus an inactive run 3,
            /// gives key 7 with the list [1, 2].
            /// </summary>
            internal GroupSummary<int, List<int>> CreateRunGroup(IGrouping<int, ResultDTO> group)
            {
                return new GroupSummary<int, List<int>>(
                    group.Key,
                    group.SelectMany(result => SelectActiveRuns(result))
                        .GroupBy(run => GetRunNumber(run))
                        .Select(runGroup => GetRunGroupKey(runGroup))
                        .ToList());
            }

            internal IEnumerable<TestRunDTO> SelectActiveRuns(ResultDTO result)
            {
                return result.Runs.Where(run => IsActiveInstrumentRun(run));
            }

            /// <summary>
            /// Both conditions must hold. An active run whose InstrumentId is null is excluded, as
            /// is an inactive run that has an instrument.
            /// </summary>
            internal bool IsActiveInstrumentRun(TestRunDTO run)
            {
                return run.Active && run.InstrumentId.HasValue;
            }

            internal int GetRunNumber(TestRunDTO run)
            {
                return run.RunNumber;
            }

            internal int GetRunGroupKey(IGrouping<int, TestRunDTO> runGroup)
            {
                return runGroup.Key;
            }

            /// <summary>
            /// The result-grid id column is hidden and kept out of customization like the order
            /// grid's, but it sets no sort order.
            /// </summary>
            internal void ConfigureRunIdColumn(GridColumnBuilder2<ResultToxicology, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureRunNameColumn(GridColumnBuilder2<ResultToxicology, string> column)
            {
                // Focus is disabled on this and most result-grid columns that follow, so the
                // focusable columns are those that omit WithAllowFocus(false).
                column.WithCaption(ResourceStrings.GetString2(172419)).WithAllowFocus(false);
            }

            internal void ConfigureRunTextColumn(GridColumnBuilder2<ResultToxicology, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200).WithAllowFocus(false);
            }

            internal void ConfigureRunOrderColumn(GridColumnBuilder2<ResultToxicology, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396998)).WithWidth(90).WithAllowFocus(false);
            }

            internal void ConfigureRunAmountColumn(GridColumnBuilder2<ResultToxicology, decimal?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(216325))
                    .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Every call yields the same shared System.Drawing.Brushes.Salmon instance. It is a
            /// static system brush, so callers should not dispose it.
            /// </summary>
            internal Brush GetFlaggedRowBrush(ResultToxicology result)
            {
                return Brushes.Salmon;
            }

            internal void ConfigureRunCaptionColumn(GridColumnBuilder2<ResultToxicology, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(397009)).WithAllowFocus(false);
            }

            /// <summary>
            /// No caption is set; the column is unfocusable and hidden.
            /// </summary>
            internal void ConfigureRunHiddenColumn(GridColumnBuilder2<ResultToxicology, string> column)
            {
                column.WithAllowFocus(false).WithVisible(false);
            }

            internal void ConfigureRunFormatColumn(GridColumnBuilder2<ResultToxicology, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(293687)).WithAllowFocus(false).WithWidth(80);
            }

            /// <summary>
            /// Focus, filtering, auto-filter, grouping and sorting are all disabled for the Rx
            /// verification column.
            /// </summary>
            internal void ConfigureRxVerificationColumn(GridColumnBuilder2<ResultToxicology, ToxicologyRxVerification> column)
            {
                column.WithCaption(ResourceStrings.GetString2(200405))
                    .WithAllowFocus(false)
                    .WithAllowFilter(false)
                    .WithAutoFilter(false)
                    .WithAllowGroup(false)
                    .WithAllowSort(false);
            }

            internal void ConfigureRunNoteColumn(GridColumnBuilder2<ResultToxicology, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107156)).WithAllowFocus(false).WithVisible(false);
            }

            internal void ConfigureRunDateColumn(GridColumnBuilder2<ResultToxicology, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396263)).WithAllowFocus(false).WithVisible(false);
            }

            internal void ConfigureRunTitleColumn(GridColumnBuilder2<ResultToxicology, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(397046)).WithAllowFocus(false);
            }

            /// <summary>
            /// Status uses the same near/center alignment as the order grid's status column, with
            /// focus disabled.
            /// </summary>
            internal void ConfigureRunStatusColumn(GridColumnBuilder2<ResultToxicology, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842))
                    .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                    .WithAllowFocus(false);
            }

            /// <summary>
            /// A bool flag column with a caption and no focus.
            /// </summary>
            internal void ConfigureRunFlagColumn(GridColumnBuilder2<ResultToxicology, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(214939)).WithAllowFocus(false);
            }
        }
    }
}
