/*
 * Keeps reusable delegates for a toxicology result-entry grid view in static fields of a nested
 * cache class, and wires one of them into a column's border styling. Each static field starts out
 * null. The code that needs a delegate checks the field, stores a method group bound to the shared
 * Instance if it is still null, and then passes the field on, as ApplyBrushStyle and
 * GetChangedRatioResults do. The instance methods are small selectors and predicates over results,
 * orders and validation errors that fit those delegate types. GetChangedRatioResults is the one
 * method that chains a cached filter with a projection over an order's ratio results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        /// <summary>
        /// Captions the given result column and gives it a border driven by three callbacks:
        /// RequiresComment, a brush chosen per row, and BuildCriticalResultMessage. The brush
        /// delegate is built once and kept in a static field, so every later call, from any view of
        /// this type, passes the same delegate object.
        /// </summary>
        private void ApplyBrushStyle(GridColumnBuilder2<ResultToxicology, string> column)
        {
            // The caption text comes from the resource table by numeric key, and the border below
            // is applied to the builder that WithCaption returns rather than to the original
            // argument.
            GridColumnBuilder2<ResultToxicology, string> captioned = column.WithCaption(ResourceStrings.GetString2(6419));
            // On the first call the field is null, so a delegate bound to the shared Instance is
            // created and stored; later calls find it set and skip the allocation.
            if (DelegateCache.ResultBrushSelector == null)
                DelegateCache.ResultBrushSelector = DelegateCache.Instance.GetFlaggedRowBrush;
            // The brush field must be non-null by this point, which is why the check above comes
            // first; reversing the two steps would pass WithBorder a null selector on the very
            // first call.
            captioned.WithBorder(RequiresComment, DelegateCache.ResultBrushSelector, BuildCriticalResultMessage);
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each of these static fields is null until some caller assigns it, and the assignment
            /// pattern shown here is a null check followed by storing a method group bound to
            /// Instance. Because the fields are static, a delegate stored once is shared by all
            /// views of this type for as long as the class stays loaded.
            /// </summary>
            public static Func<ResultToxicology, int> OrderIdSelector;
            public static Func<OrderResultEntity, IEnumerable<EditableResult>> ResultsSelector;
            public static Func<ResultToxicology, bool> UpdatedFilter;
            public static Func<OrderResultEntity, IEnumerable<ResultToxicology>> RatioResultsSelector;
            public static Func<ResultEditableDTO, bool> RatioTypeFilter;
            public static Func<OrderResultEntity, IEnumerable<ResultToxicology>> ResultEntriesSelector;
            /// <summary>
            /// Has the same shape as CombineAnd: it takes two predicate expressions over
            /// ResultToxicology and yields one expression that is true only when both are.
            /// </summary>
            public static Func<Expression<Func<ResultToxicology, bool>>, Expression<Func<ResultToxicology, bool>>, Expression<Func<ResultToxicology, bool>>> CombinedPredicate;
            public static Func<EditableResult, bool> ResultItemFilter;
            public static Func<ResultToxicology, int> ResultIdSelector;
            public static Func<ResultToxicology, int> TestIdSelector;
            public static Func<OrderResultEntity, IEnumerable<ResultToxicology>> RatioResultsProjection;
            public static Func<ResultToxicology, int> EntryIdSelector;
            public static Func<ResultToxicology, int> SortKeySelector;
            public static Func<ToxicologyResult2, bool> NonRatioTypeFilter;
            public static Func<ToxicologyResult2, bool> RatioTypeTestFilter;
            public static Func<ResultToxicology, bool> LockedFilter;
            public static Func<ResultToxicology, bool> UncommentedCriticalFilter;
            public static Func<ResultToxicology, bool> HasDeltaFilter;
            public static Func<EditableResult, bool> NonNullResultFilter;
            /// <summary>
            /// Typed to match IsVisibleError, which keeps only tuples whose severity is neither
            /// Warning nor Information.
            /// </summary>
            public static Func<ValueTuple<ResultEntryValidationResult.ResultEntryValidationError, string>, bool> VisibleErrorFilter;
            public static Func<EditableResult, bool> NonNullItemFilter;
            public static Func<ResultToxicology, bool> ChangedFilter;
            public static Func<ResultToxicology, bool> LockedEntryFilter;
            /// <summary>
            /// Filled by GetChangedRatioResults on its first call with HasChangedRatio, which
            /// returns the entry's HasChanges flag.
            /// </summary>
            public static Func<ResultToxicology, bool> ChangedEntryFilter;
            public static Func<OrderResultEntity, IEnumerable<ResultToxicology>> ChangedRatioSelector;
            public static Func<OrderResultEntity, IEnumerable<EditableResult>> ResultItemsSelector;
            public static Func<ResultToxicology, bool> CriticalFilter;
            public static Func<OrderResultEntity, IEnumerable<EditableResult>> ResultItemsProjection;
            public static Func<ResultToxicology, bool> UpdatedEntryFilter;
            public static Func<OrderResultEntity, IEnumerable<OrderInternalCommentDTO>> CommentsSelector;
            public static Func<OrderResultEntity, int> ResultCountSelector;
            public static Func<ResultToxicology, bool> IdFilter;
            public static Func<EditableResult, int> ResultItemIdSelector;
            public static Func<ResultToxicology, bool> EntryFilter;
            public static Func<ResultToxicology, OrderRunKey<int, int>> RatioKeySelector;
            public static Func<ResultToxicology, int> RatioCountSelector;
            public static Func<OrderResultEntity, IEnumerable<EditableResult>> AllResultItemsSelector;
            public static Func<EditableResult, int> ResultItemIndexSelector;
            public static Func<OrderResultEntity, IEnumerable<EditableResult>> ResultItemsGetter;
            public static Func<ResultToxicology, bool> ValidEntryFilter;
            public static Func<PatientOrder, int> ResultSetCountSelector;
            public static Func<OrderResultEntity, IEnumerable<EditableResult>> ResultSetItemsSelector;
            public static Func<OrderResultEntity, IEnumerable<ResultToxicology>> RatioEntriesSelector;
            public static Func<OrderResultEntity, IEnumerable<EditableResult>> ResultsByOrderSelector;
            public static Func<ResultToxicology, bool> PendingFilter;
            /// <summary>
            /// Each Set... action takes a column builder for one order or result property and
            /// configures it; the builder's value type fixes which kind of column each action can
            /// be applied to.
            /// </summary>
            public static Action<GridColumnBuilder2<OrderResultEntity, int>> SetOrderNumber;
            public static Action<GridColumnBuilder2<OrderResultEntity, bool>> SetOrderFlag;
            public static Action<GridColumnBuilder2<OrderResultEntity, string>> SetOrderText;
            public static Action<GridColumnBuilder2<OrderResultEntity, int>> SetOrderQuantity;
            public static Action<GridColumnBuilder2<OrderResultEntity, string>> SetOrderReference;
            public static Action<GridColumnBuilder2<OrderResultEntity, DateTime?>> SetOrderDueDate;
            public static Action<GridColumnBuilder2<OrderResultEntity, string>> SetOrderNote;
            public static Action<GridColumnBuilder2<OrderResultEntity, DateTime>> SetOrderDate;
            public static Action<GridColumnBuilder2<OrderResultEntity, string>> SetOrderCode;
            public static Action<GridColumnBuilder2<OrderResultEntity, string>> SetOrderLabel;
            public static Action<GridColumnBuilder2<OrderResultEntity, OrderStatus>> SetOrderStatus;
            public static Func<OrderStatus, string> OrderStatusText;
            public static Action<GridColumnBuilder2<OrderResultEntity, DateTime?>> SetOrderCompletedDate;
            public static Func<OrderResultEntity, IEnumerable<ResultToxicology>> OrderResultsSelector;
            public static Func<ResultToxicology, bool> SelectedFilter;
            public static Func<ResultToxicology, OrderTestKey<int, int>> RatioKeyProjection;
            public static Func<IGrouping<OrderTestKey<int, int>, ResultToxicology>, bool> GroupFilter;
            public static Func<OrderResultEntity, int> OrderCountSelector;
            public static Func<ResultDTO, int> ResultDtoIdSelector;
            public static Func<TestRunDTO, bool> ActiveRunFilter;
            public static Func<ResultDTO, IEnumerable<TestRunDTO>> RunsSelector;
            public static Func<TestRunDTO, int> RunNumberSelector;
            public static Func<IGrouping<int, TestRunDTO>, int> GroupKeySelector;
            public static Func<IGrouping<int, ResultDTO>, GroupSummary<int, List<int>>> ResultGroupSummarySelector;
            public static Action<GridColumnBuilder2<ResultToxicology, int>> SetResultCount;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultText;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultLabel;
            public static Action<GridColumnBuilder2<ResultToxicology, int>> SetResultValue;
            public static Action<GridColumnBuilder2<ResultToxicology, decimal?>> SetResultDecimal;
            /// <summary>
            /// Set by ApplyBrushStyle to Instance.GetFlaggedRowBrush; it maps each result row to
            /// the brush used for that column's border.
            /// </summary>
            public static Func<ResultToxicology, Brush> ResultBrushSelector;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultComment;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultNote;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultReference;
            public static Action<GridColumnBuilder2<ResultToxicology, ToxicologyRxVerification>> SetResultVerification;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultSource;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultUnit;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultCode;
            public static Action<GridColumnBuilder2<ResultToxicology, TestStatus>> SetResultStatus;
            public static Action<GridColumnBuilder2<ResultToxicology, bool>> SetResultFlag;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultTitle;
            public static Action<GridColumnBuilder2<ResultToxicology, int>> SetResultRank;
            public static Action<GridColumnBuilder2<ResultToxicology, string>> SetResultSuffix;
            public static Action<GridColumnBuilder2<ResultToxicology, int>> SetResultPriority;
            public static Func<ResultToxicology, bool> ActiveEntryFilter;
            public static Func<ResultToxicology, bool> ApprovedFilter;
            public static Func<ResultToxicology, bool> ReviewedFilter;
            public static Func<ResultToxicology, bool> SignedFilter;
            public static Func<ResultToxicology, bool> ArchivedFilter;
            public static Func<ResultToxicology, bool> ExportableFilter;
            public static Func<ResultToxicology, OrderTestKey<int, int>> RatioKeyGroupSelector;
            public static Func<IGrouping<OrderTestKey<int, int>, ResultToxicology>, bool> GroupCountFilter;
            public static Func<ResultToxicology, bool> CompletedFilter;
            public static Func<ResultToxicology, bool> RetestFilter;
            public static Func<ResultToxicology, bool> PrintableFilter;
            public static Func<ResultToxicology, bool> CommittedFilter;
            public static Func<TestRunDTO, bool> TestRunActiveFilter;
            public static Func<TestRunDTO, bool> TestRunCompleteFilter;
            public static Func<PatientOrder, IEnumerable<EditableResult>> ResultSetSelector;
            public static Func<EditableResult, bool> ResultSetItemFilter;
            public static Func<PatientOrder, IEnumerable<EditableResult>> ResultSetEntriesSelector;
            public static Func<EditableResult, bool> ResultSetEntryFilter;
            public static Func<ResultToxicology, bool> ValidatedFilter;
            public static Func<ResultToxicology, bool> ReadyFilter;
            public static Func<OrderResultEntity, IEnumerable<EditableResult>> EntryItemsSelector;
            public static Func<EditableResult, bool> EntryItemFilter;

            /// <summary>
            /// The one object that every cached method-group delegate is bound to. Being static and
            /// readonly, it is created when the class is first used and never replaced, so
            /// delegates created at different times share the same target.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Matches the type of OrderIdSelector; SelectOrderId returns the same value.
            /// </summary>
            internal int GetOrderId(ResultToxicology result)
            {
                return result.OrderId;
            }

            internal IEnumerable<EditableResult> GetResults(OrderResultEntity order)
            {
                return order.Results;
            }

            internal bool IsUpdated(ResultToxicology result)
            {
                return result.Updated;
            }

            internal IEnumerable<ResultToxicology> GetRatioResults(OrderResultEntity order)
            {
                return order.RatioResults;
            }

            /// <summary>
            /// True only for entries whose Type is TestType.TestRatio; IsRatioTypeEntry does the
            /// same test on ToxicologyResult2, and IsNotRatioType is its negation.
            /// </summary>
            internal bool IsRatioType(ResultEditableDTO result)
            {
                return result.Type == TestType.TestRatio;
            }

            internal IEnumerable<ResultToxicology> SelectRatioResults2(OrderResultEntity order)
            {
                return order.RatioResults;
            }

            /// <summary>
            /// Builds a new expression tree through LinqKit's PredicateBuilder.And, which joins the
            /// two bodies with a logical AND. Neither predicate is evaluated here, so the result
            /// can still be translated by a query provider or compiled later.
            /// </summary>
            internal Expression<Func<ResultToxicology, bool>> CombineAnd(Expression<Func<ResultToxicology, bool>> left, Expression<Func<ResultToxicology, bool>> right)
            {
                return PredicateBuilder.And(left, right);
            }

            /// <summary>
            /// A plain null check; HasValueItem and IsPresent give the same result.
            /// </summary>
            internal bool IsNotNullItem(EditableResult item)
            {
                return item != null;
            }

            internal int SelectOrderId(ResultToxicology result)
            {
                return result.OrderId;
            }

            /// <summary>
            /// Returns Id, as GetResultId does.
            /// </summary>
            internal int GetId(ResultToxicology result)
            {
                return result.Id;
            }

            internal IEnumerable<ResultToxicology> GetRatioResultList(OrderResultEntity order)
            {
                return order.RatioResults;
            }

            internal int GetTestId(ResultToxicology result)
            {
                return result.TestId;
            }

            internal int GetResultId(ResultToxicology result)
            {
                return result.Id;
            }

            internal bool IsNotRatioType(ToxicologyResult2 result)
            {
                return !(result.Type == TestType.TestRatio);
            }

            internal bool IsRatioTypeEntry(ToxicologyResult2 result)
            {
                return result.Type == TestType.TestRatio;
            }

            /// <summary>
            /// Gives the same result as HasLockedFlag, since both read IsLocked.
            /// </summary>
            internal bool IsEntryLocked(ResultToxicology result)
            {
                return result.IsLocked;
            }

            internal bool HasLockedFlag(ResultToxicology result)
            {
                return result.IsLocked;
            }

            /// <summary>
            /// Gives the same result as HasCriticalUncommented, since both read
            /// IsUncommentedCritical.
            /// </summary>
            internal bool IsCriticalUncommented(ResultToxicology result)
            {
                return result.IsUncommentedCritical;
            }

            internal bool HasValueItem(EditableResult item)
            {
                return item != null;
            }

            /// <summary>
            /// Keeps an error only when its severity is neither Warning nor Information, and the
            /// message in Item2 is never looked at. For example, (Warning, "x") gives false,
            /// (Information, "x") gives false, and a tuple with any other severity gives true.
            /// </summary>
            internal bool IsVisibleError(ValueTuple<ResultEntryValidationResult.ResultEntryValidationError, string> error)
            {
                return error.Item1 != ResultEntryValidationResult.ResultEntryValidationError.Warning
                    && !(error.Item1 == ResultEntryValidationResult.ResultEntryValidationError.Information);
            }

            internal bool IsPresent(EditableResult item)
            {
                return item != null;
            }

            internal bool HasCriticalUncommented(ResultToxicology result)
            {
                return result.IsUncommentedCritical;
            }

            internal bool HasDeltaChanges(ResultToxicology result)
            {
                return result.HasDelta;
            }

            /// <summary>
            /// Returns a lazy sequence. RatioResults is read when this method runs, but the
            /// HasChanges test and the CloneResult projection happen only as the caller enumerates,
            /// so flags changed in between are seen. An empty RatioResults yields an empty
            /// sequence.
            /// </summary>
            internal IEnumerable<ResultToxicology> GetChangedRatioResults(OrderResultEntity order)
            {
                // Wraps the order in a context object so that the projection passed to Select can
                // get to it through context.CloneResult.
                FilterContext2 context = new FilterContext2();
                context.Run = order;
                // Caches the predicate lazily, in the same way ApplyBrushStyle caches its brush
                // selector, so repeated calls reuse one delegate.
                if (ChangedEntryFilter == null)
                    ChangedEntryFilter = Instance.HasChangedRatio;
                // Only entries whose HasChanges is true reach the projection, so CloneResult runs
                // once per changed entry each time the sequence is enumerated; enumerating twice
                // produces fresh results twice.
                return context.Run.RatioResults
                    .Where(ChangedEntryFilter)
                    .Select(context.CloneResult);
            }

            /// <summary>
            /// Target of ChangedEntryFilter; returns the entry's HasChanges flag.
            /// </summary>
            internal bool HasChangedRatio(ResultToxicology result)
            {
                return result.HasChanges;
            }

            /// <summary>
            /// Returns the order's Results unfiltered, the same property that GetResults returns.
            /// </summary>
            internal IEnumerable<EditableResult> GetResultItems(OrderResultEntity order)
            {
                return order.Results;
            }
        }
    }
}
