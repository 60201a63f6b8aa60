/*
 * Holds nested helpers for CaseConcurrencyView that feed its LINQ queries, grid setup and locking,
 * review and release calls over OrderResultViewModel orders and their ResultReleaseModel results.
 * DelegateCache is stateless and exposes one shared Instance; its methods act as projections,
 * predicates and column builders, and three static fields cache delegates built from that instance
 * on first use so later calls reuse them. The other nested classes carry state (owner view, id
 * sets, services, items) that the caller assigns before invoking their methods; their methods fail
 * on fields left null. Lock helpers acquire M2MOrderTest locks in the owner's ConcurrenceArea, and
 * the review and release helpers reduce their items to Ids before calling IResultServices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Core.Extensions;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Although named for a bucket, this is only ever filled with GetIdentifier, so it maps
            /// a result to its Id; LockItemsClosure and ReleaseOrdersClosure share it, and
            /// whichever runs first stores it.
            /// </summary>
            public static Func<ResultReleaseModel, int> CachedGetResultBucket;
            /// <summary>
            /// Filled in HasLockedResult with IsLockedTest, so despite the name it tests IsLocked,
            /// not selection.
            /// </summary>
            public static Func<ResultReleaseModel, bool> CachedIsResultSelected;
            /// <summary>
            /// Filled in CancelReviews with GetRecordId, which returns the result's Id.
            /// </summary>
            public static Func<ResultReleaseModel, int> CachedGetResultId;
            /// <summary>
            /// One shared instance is enough because the class holds no instance state; the cached
            /// delegates are bound to it.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Tuple fields follow the type arguments in order: Id, Reviewed, Released, Status.
            /// </summary>
            internal ResultStatusTuple<int, bool, bool, TestStatus> ToStatusTuple(MIVITIX.Core.DataTransferObjects.Results.ResultDTO result)
            {
                return new ResultStatusTuple<int, bool, bool, TestStatus>(result.Id, result.Reviewed, result.Released, result.Status);
            }

            internal int SelectId(OrderResultViewModel order)
            {
                return order.Id;
            }

            internal int Identity(int id)
            {
                return id;
            }

            internal bool HasLockedResult(OrderResultViewModel order)
            {
                // The static is read into a local so the null check and the Any call use the same
                // delegate; on first call it is built from Instance and stored for later calls.
                var isLocked = CachedIsResultSelected;
                if (isLocked == null)
                {
                    isLocked = new Func<ResultReleaseModel, bool>(Instance.IsLockedTest);
                    CachedIsResultSelected = isLocked;
                }

                // Any is true once one result is locked and false for an order whose Results is
                // empty.
                return order.Results.Any(isLocked);
            }

            internal bool IsLockedTest(ResultReleaseModel result)
            {
                return result.IsLocked;
            }

            internal int SelectOrderId(OrderResultViewModel order)
            {
                return order.Id;
            }

            internal int SelectOrderKey(OrderResultViewModel order)
            {
                return order.Id;
            }

            internal OrderPreviewResultConfig CreatePreviewConfig(int orderId)
            {
                return new OrderPreviewResultConfig { OrderId = orderId };
            }

            internal void ConfigureIdColumn(GridColumnBuilder2<OrderResultViewModel, int> column)
            {
                // The id column stays hidden and out of the customization menu but still drives a
                // descending sort, so with integer ids the largest appear first.
                column.WithCaption(ResourceStrings.GetString2(82514))
                    .WithVisible(false)
                    .HideFromCustomization()
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureBoolColumn(GridColumnBuilder2<OrderResultViewModel, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396907))
                    .WithWidth(90)
                    .WithVisible(false);
            }

            internal void ConfigureTextColumn(GridColumnBuilder2<OrderResultViewModel, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150837))
                    .WithWidth(90);
            }

            internal void ConfigureSecondaryTextColumn(GridColumnBuilder2<OrderResultViewModel, string> column)
            {
                column.WithWidth(80);
            }

            internal void ConfigureNullableDateColumn(GridColumnBuilder2<OrderResultViewModel, DateTime?> column)
            {
                // Display format key 13978 is shared with ConfigureDateColumn and
                // ConfigureReleaseDateColumn, so all three date columns render alike.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureLocalizedColumn(GridColumnBuilder2<OrderResultViewModel, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151094));
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<OrderResultViewModel, DateTime> column)
            {
                column.WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<OrderResultViewModel, string> column)
            {
                // Filtering and sorting are turned off and width follows the cells currently
                // displayed.
                column.WithCaption(ResourceStrings.GetString2(18281))
                    .WithAllowFilter(false)
                    .WithAllowSort(false)
                    .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureHeaderColumn(GridColumnBuilder2<OrderResultViewModel, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17804));
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<OrderResultViewModel, OrderStatus> column)
            {
                // Near with Center gives start-aligned, vertically centered header and cells.
                column.WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            internal string GetStatusText(OrderStatus status)
            {
                return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<OrderStatus>(status, true);
            }

            internal void ConfigureReleaseDateColumn(GridColumnBuilder2<OrderResultViewModel, DateTime?> column)
            {
                column.WithVisible(false)
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal bool IsTestLocked(ResultReleaseModel result)
            {
                return result.IsLocked;
            }

            internal bool IsReviewed(ResultReleaseModel result)
            {
                return result.Reviewed;
            }

            /// <summary>
            /// Negated counterpart of IsReviewed, so it can be passed as a method group without a
            /// lambda.
            /// </summary>
            internal bool IsNotReviewed(ResultReleaseModel result)
            {
                return !result.Reviewed;
            }

            internal bool IsNotReleased(ResultReleaseModel result)
            {
                return !result.Released;
            }

            internal bool IsReleased(ResultReleaseModel result)
            {
                return result.Released;
            }

            internal int GetOrderId(ResultReleaseModel result)
            {
                return result.OrderId;
            }

            internal int GetTestId(ResultReleaseModel result)
            {
                return result.TestId;
            }

            /// <summary>
            /// Passes both expression trees to ExpressionCombiner.And and returns its result, so
            /// the outcome stays an expression rather than a compiled delegate.
            /// </summary>
            internal Expression<Func<ResultReleaseModel, bool>> CombineWithAnd(Expression<Func<ResultReleaseModel, bool>> left, Expression<Func<ResultReleaseModel, bool>> right)
            {
                return ExpressionCombiner.And<ResultReleaseModel>(left, right);
            }

            internal int GetTestKey(ResultReleaseModel result)
            {
                return result.Id;
            }

            internal int GetItemId(ResultReleaseModel result)
            {
                return result.Id;
            }

            internal IEnumerable<ResultReleaseModel> GetResults(OrderResultViewModel order)
            {
                return order.Results;
            }

            internal bool AreAllBatchResultsReleased(OrderResultViewModel order)
            {
                // All returns true for an empty Results, so an order without results counts as
                // fully released.
                return order.Results.All(IsReleased);
            }

            internal MIVITIX.Core.DataTransferObjects.Common.Documents.OrderTestDocumentDTO ToOrderTestDocument(ResultReleaseModel result)
            {
                // A null DocumentIds becomes an empty list, so Documents is never null in the DTO.
                return new MIVITIX.Core.DataTransferObjects.Common.Documents.OrderTestDocumentDTO { OrderTestId = result.Id, Documents = result.DocumentIds ?? new List<int>() };
            }

            internal int GetRecordId(ResultReleaseModel result)
            {
                return result.Id;
            }

            internal int GetIdentifier(ResultReleaseModel result)
            {
                return result.Id;
            }
        }

        /// <summary>
        /// LockedUserNames must be set before ApplyLockedUserName is used.
        /// </summary>
        private sealed class ConcurrencyClosure
        {
            public Dictionary<int, string> LockedUserNames;

            internal void ApplyLockedUserName(ResultReleaseModel result)
            {
                // A missing id writes an empty string, clearing any earlier name; with
                // LockedUserNames {5: "a"}, result 5 gets "a" and result 6 gets "".
                result.LockedUserName = LockedUserNames.ContainsKey(result.Id) ? LockedUserNames[result.Id] : string.Empty;
            }
        }

        private sealed class LockOrdersClosure
        {
            public CaseConcurrencyView Owner;
            public IEnumerable<int> OrderIds;

            internal void LockOrders()
            {
                // The given ids are locked as M2MOrderTest entries in the owner's ConcurrenceArea.
                Owner.DataSource.AcquireLocks<M2MOrderTest>(OrderIds, Owner.ConcurrenceArea);
            }
        }

        private sealed class LockItemsClosure
        {
            public CaseConcurrencyView Owner;
            public IReadOnlyCollection<ResultReleaseModel> Items;

            internal void LockItems()
            {
                // Items are projected to Id through the shared cache, which the ?? assignment
                // fills on first call; Select is lazy, so the ids are enumerated inside
                // AcquireLocks.
                Owner.DataSource.AcquireLocks<M2MOrderTest>(
                    Items.Select(DelegateCache.CachedGetResultBucket ?? (DelegateCache.CachedGetResultBucket = DelegateCache.Instance.GetIdentifier)),
                    Owner.ConcurrenceArea);
            }
        }

        private sealed class CancelReviewClosure
        {
            public IEnumerable<int> ReviewIds;
            public IResultServices ResultServices;
            public List<ResultReleaseModel> Items;

            internal bool IsPendingReview(ResultReleaseModel result)
            {
                // Review selection plus neither locked nor released; with ReviewIds {3, 4}, an
                // unlocked unreleased result 3 passes while a released result 4 does not.
                return ReviewIds.Contains(result.Id) && !result.IsLocked && !result.Released;
            }

            internal void CancelReviews()
            {
                // Same lazy caching as HasLockedResult: build from Instance once, then reuse the
                // static.
                var getResultId = DelegateCache.CachedGetResultId;
                if (getResultId == null)
                {
                    getResultId = new Func<ResultReleaseModel, int>(DelegateCache.Instance.GetRecordId);
                    DelegateCache.CachedGetResultId = getResultId;
                }

                // ToList materializes the ids in Items order before the service call, so the
                // service gets a fixed list rather than a lazy query.
                ResultServices.CancelReview(Items.Select(getResultId).ToList());
            }
        }

        private sealed class IdFilterClosure
        {
            public IReadOnlyCollection<int> AllowedIds;

            internal bool IsAllowed(OrderResultViewModel order)
            {
                // For IReadOnlyCollection this is LINQ Contains, which uses the collection's own
                // Contains when it implements ICollection and otherwise scans every element.
                return AllowedIds.Contains(order.Id);
            }
        }

        private sealed class IdSetFilterClosure
        {
            public IReadOnlyCollection<int> ReviewIds;
            public List<int> IdList;

            internal bool IsReviewId(ResultReleaseModel result)
            {
                // Same test as MatchesReviewId; both exist so each can be passed as its own method
                // group.
                return ReviewIds.Contains(result.Id);
            }

            internal bool IsInIdList(OrderResultViewModel order)
            {
                // List.Contains is a linear scan over IdList for each order checked.
                return IdList.Contains(order.Id);
            }

            internal bool MatchesReviewId(ResultReleaseModel result)
            {
                return ReviewIds.Contains(result.Id);
            }
        }

        private sealed class ListIdFilterClosure
        {
            public List<int> IdList;

            internal bool IsInList(ResultReleaseModel result)
            {
                // Result membership by Id in IdList, the result-side counterpart of IsInList
                // checks on orders.
                return IdList.Contains(result.Id);
            }
        }

        private sealed class OrderFilterClosure
        {
            public IReadOnlyCollection<int> AllowedIds;

            internal bool IsAllowedId(OrderResultViewModel order)
            {
                // Same test as IdFilterClosure.IsAllowed, kept on its own state object.
                return AllowedIds.Contains(order.Id);
            }
        }

        private sealed class ReviewDataSession
        {
            public IEnumerable<int> ReviewIds;
            public CaseConcurrencyView Owner;

            internal bool IsUnlockedReviewId(ResultReleaseModel result)
            {
                // Unlike IsPendingReview this does not check Released, so released results that
                // are unlocked and in ReviewIds still pass.
                return ReviewIds.Contains(result.Id) && !result.IsLocked;
            }
        }

        private sealed partial class ReleaseOrdersClosure
        {
            public IResultServices ResultServices;
            public List<ResultReleaseModel> Items;
            public IOrderServices OrderServices;
            public IEnumerable<int> Ids;
            public List<ResultStatusTuple<int, bool, bool, TestStatus>> TestRecords;
            public List<OrderStatusEntry<int, OrderStatus>> OrderStatuses;
            public ReviewDataSession Context;
            public Func<OrderResultViewModel, bool> OrderFilter;

            internal void ReleaseOrders()
            {
                // Releases the ids of all Items in one call under the current user's id, reusing
                // the same cached Id projection as LockItemsClosure.
                ResultServices.Release(
                    Items.Select(DelegateCache.CachedGetResultBucket ?? (DelegateCache.CachedGetResultBucket = DelegateCache.Instance.GetIdentifier)).ToList(),
                    UserAuthenticator.CurrentUserId);
            }
        }
    }
}
