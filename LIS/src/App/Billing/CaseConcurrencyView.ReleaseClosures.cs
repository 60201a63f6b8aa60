/*
 * Refreshes the review, release and status values of the form's results and orders by reloading
 * them from the order and result services and copying each reloaded value onto the in-memory model
 * with the same Id. ReleaseOrdersClosure fetches order and test statuses, and ApplyReviewChanges
 * writes them back inside BeginUpdate/EndUpdate pairs. Most other nested classes each capture one
 * value, such as an id set, a group or an order update, and expose a predicate or action for LINQ
 * calls. OrderCopier replaces an order's results and cases from updated patient orders and then
 * stamps order code, patient age and gender onto each result.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace App.Billing
{
    internal partial class CaseConcurrencyView : ScannerForm
    {
        private sealed partial class ReleaseOrdersClosure
        {
            /// <summary>
            /// Filters the order view to the closure's Ids and projects each row to an id/status
            /// entry, and ToList runs the query once so the statuses form a fixed snapshot.
            /// </summary>
            internal List<OrderStatusEntry<int, OrderStatus>> GetOrderStatuses()
            {
                IOrderServices orderServices = OrderServices;
                IQueryable<OrderResultDTO> orders = orderServices.GetOrderResultsFromView(o => Ids.Contains(o.Id));
                // The selector is an expression tree rather than a delegate, so the queryable
                // provider receives the projection itself instead of running a compiled method.
                return orders.Select(CreateOrderStatusSelector()).ToList();
            }

            /// <summary>
            /// Builds the lambda o =&gt; new OrderStatusEntry(o.Id, o.Status) by hand, and the
            /// MemberInfo array ties each constructor argument to the entry getter that returns it.
            /// </summary>
            private static Expression<Func<OrderResultDTO, OrderStatusEntry<int, OrderStatus>>> CreateOrderStatusSelector()
            {
                // The parameter name comes from a resource lookup and has no effect on how the
                // lambda evaluates.
                ParameterExpression order = Expression.Parameter(typeof(OrderResultDTO), ResourceStrings.GetString2(6503));
                Type entryType = typeof(OrderStatusEntry<int, OrderStatus>);
                // The arguments Id then Status must match the (int, OrderStatus) constructor in
                // count, order and type, or Expression.New throws.
                NewExpression body = Expression.New(
                    entryType.GetConstructor(new[] { typeof(int), typeof(OrderStatus) }),
                    new Expression[]
                    {
                        Expression.Property(order, "Id"),
                        Expression.Property(order, "Status")
                    },
                    new MemberInfo[]
                    {
                        entryType.GetMethod("get_Id", Type.EmptyTypes),
                        entryType.GetMethod("get_Status", Type.EmptyTypes)
                    });
                return Expression.Lambda<Func<OrderResultDTO, OrderStatusEntry<int, OrderStatus>>>(body, order);
            }

            /// <summary>
            /// Reloads the results for Context.ReviewIds and turns each one, through a cached
            /// delegate, into a tuple of id, two flags and test status.
            /// </summary>
            internal List<ResultStatusTuple<int, bool, bool, TestStatus>> GetTestStatuses()
            {
                IEnumerable<ResultDTO> results = ResultServices.GetResultById(Context.ReviewIds, null);
                return results.Select(DelegateCache.Instance.ToStatusTuple).ToList();
            }

            /// <summary>
            /// Works in two passes: first results, then orders, with a reload of the owner's orders
            /// in between.
            /// </summary>
            internal void ApplyReviewChanges()
            {
                Context.Owner.ErrorProvider.BeginUpdate();
                // Each item takes Reviewed, Released and Status from the TestRecords entry with
                // its Id. Items with no entry keep their values, and two entries with one Id make
                // SingleOrDefault throw.
                foreach (ResultReleaseModel item in Items)
                {
                    TestStatusMatch match = new TestStatusMatch { Result = item };
                    ResultStatusTuple<int, bool, bool, TestStatus> status = TestRecords.SingleOrDefault(match.MatchesResult);
                    if (status != null)
                    {
                        match.Result.Reviewed = status.Reviewed;
                        match.Result.Released = status.Released;
                        match.Result.Status = status.Status;
                    }
                }
                Context.Owner.ErrorProvider.EndUpdate();

                // Computed after the loop above, so it sees the release flags just copied. Only
                // orders whose batch results all pass the cached check are passed to ValidateIds
                // before LoadOrders.
                List<int> releasedOrderIds = Context.Owner.OrderDataSource
                    .Where(DelegateCache.Instance.AreAllBatchResultsReleased)
                    .Select(DelegateCache.Instance.SelectOrderId)
                    .ToList();
                Context.Owner.ValidateIds(releasedOrderIds);
                Context.Owner.LoadOrders();

                Context.Owner.OrderList.BeginUpdate();
                // OrderFilter is set to IsSelectedOrder on first use and reused later. ToList
                // copies the matching orders before their statuses change.
                foreach (OrderResultViewModel order in Context.Owner.OrderDataSource.Where(OrderFilter ?? (OrderFilter = IsSelectedOrder)).ToList())
                {
                    OrderStatusMatch match = new OrderStatusMatch { Order = order };
                    // For example, a selected order with Id 12 takes the Status of the single
                    // OrderStatuses entry whose Id is 12, and keeps its own status if there is
                    // none.
                    OrderStatusEntry<int, OrderStatus> status = OrderStatuses.SingleOrDefault(match.MatchesOrder);
                    if (status != null)
                    {
                        match.Order.Status = status.Status;
                    }
                }
                Context.Owner.OrderList.EndUpdate();
            }

            /// <summary>
            /// Serves as the cached OrderFilter, so an order is updated only when its Id was among
            /// those queried.
            /// </summary>
            internal bool IsSelectedOrder(OrderResultViewModel order)
            {
                return Ids.Contains(order.Id);
            }
        }

        /// <summary>
        /// Captures one result so that SingleOrDefault can find the status tuple with the same Id.
        /// </summary>
        private sealed class TestStatusMatch
        {
            public ResultReleaseModel Result;

            internal bool MatchesResult(ResultStatusTuple<int, bool, bool, TestStatus> status)
            {
                return status.Id == Result.Id;
            }
        }

        private sealed class OrderStatusMatch
        {
            public OrderResultViewModel Order;

            internal bool MatchesOrder(OrderStatusEntry<int, OrderStatus> status)
            {
                return status.Id == Order.Id;
            }
        }

        /// <summary>
        /// Keeps only results whose Id is in the captured set. Each call enumerates Ids again.
        /// </summary>
        private sealed class IdSetFilter
        {
            public IEnumerable<int> Ids;

            internal bool ContainsId(ResultReleaseModel result)
            {
                return Ids.Contains(result.Id);
            }
        }

        private sealed class ReviewSubmission
        {
            public IEnumerable<int> ResultIds;
            public IResultServices ResultServices;
            public List<ResultReleaseModel> Results;

            /// <summary>
            /// A result qualifies only when its Id is listed and it is not locked. For example, Id
            /// 4 listed but locked gives false.
            /// </summary>
            internal bool IsReviewable(ResultReleaseModel result)
            {
                return ResultIds.Contains(result.Id) && !result.IsLocked;
            }

            internal void SubmitReview()
            {
                // Sends the ids picked from every entry of Results. IsReviewable is not applied
                // here, so Results should already be filtered.
                ResultServices.Review(Results.Select(DelegateCache.Instance.GetRecordId).ToList());
            }
        }

        private sealed class DocumentUpdate
        {
            public List<ResultReleaseModel> TestResults;
            public DocumentService Documents;
            public List<OrderTestDocumentDTO> DocumentDtos;

            internal bool IsFirstResult(ResultReleaseModel result)
            {
                // First throws when TestResults is empty, so this predicate needs at least one
                // result.
                return result.Id == TestResults.First().Id;
            }

            internal void SaveDocuments()
            {
                Documents.UpdateDocumentM2MOrderTests(DocumentDtos);
            }
        }

        private sealed class ItemIdMatch
        {
            public ResultReleaseModel Item;

            internal bool MatchesItem(ResultReleaseModel result)
            {
                return result.Id == Item.Id;
            }
        }

        private sealed class OrderIdMatch
        {
            public ResultReleaseModel Result;

            internal bool MatchesOrderId(OrderResultViewModel order)
            {
                return order.Id == Result.OrderId;
            }
        }

        /// <summary>
        /// The group key is compared with order Ids, so results are grouped by their order's Id.
        /// </summary>
        private sealed class GroupClosure
        {
            public IGrouping<int, ResultReleaseModel> Group;

            internal bool MatchesKey(OrderResultViewModel order)
            {
                return order.Id == Group.Key;
            }

            internal bool ContainsResultId(ResultReleaseModel result)
            {
                // Projects the group's ids again on each call, so the work per call grows with the
                // group's size.
                return Group.Select(DelegateCache.Instance.GetRecordId).Contains(result.Id);
            }
        }

        private sealed class IdFilterContext
        {
            public int ExcludedId;

            /// <summary>
            /// Keeps every order except the one whose Id equals ExcludedId.
            /// </summary>
            internal bool IsNotExcluded(OrderResultViewModel order)
            {
                return order.Id != ExcludedId;
            }
        }

        private sealed class OrderCopier
        {
            public IEnumerable<PatientOrderDto> OrderUpdates;
            public CaseConcurrencyView Owner;

            internal void CopyOrderUpdates()
            {
                // Works on a copy of the updates. Updates with no matching order are skipped, and
                // two orders with one Id make SingleOrDefault throw.
                foreach (PatientOrderDto update in OrderUpdates.ToList())
                {
                    SourceIdMatch match = new SourceIdMatch { OrderUpdate = update };
                    OrderResultViewModel order = Owner.OrderDataSource.SingleOrDefault(match.MatchesId);
                    if (!(order is null))
                    {
                        // Clear followed by AddRange replaces the lists, so results or cases not
                        // present in the update are dropped.
                        order.Results.Clear();
                        order.Results.AddRange(match.OrderUpdate.Results);
                        order.Cases.Clear();
                        order.Cases.AddRange(match.OrderUpdate.Cases);
                        order.Comments = match.OrderUpdate.Comments;
                        order.PatientCode = match.OrderUpdate.PatientCode;

                        // Age and gender are worked out once per order. A missing birth date gives
                        // a null age, and an empty gender string gives a null gender.
                        AgeDTO age = order.BirthDate.HasValue ? PatientService.GetPatientAge(order.BirthDate.Value) : null;
                        Gender? gender = string.IsNullOrEmpty(order.Gender)
                            ? null
                            : EnumHelper.StringToValue<Gender>(order.Gender);

                        // Runs over the newly copied results, so each one carries its order's code
                        // and the patient data worked out above.
                        foreach (ResultReleaseModel result in order.Results)
                        {
                            result.OrderCode = order.Code;
                            result.PatientAge = age;
                            result.PatientGender = gender;
                        }
                    }
                }
            }
        }

        private sealed class SourceIdMatch
        {
            public PatientOrderDto OrderUpdate;

            internal bool MatchesId(OrderResultViewModel order)
            {
                return order.Id == OrderUpdate.Id;
            }
        }

        private sealed class LoadOrderSelector
        {
            public CaseConcurrencyView Owner;
            public IEnumerable<OrderResultViewModel> Orders;

            internal void AddOrdersToLoad()
            {
                List<int> orderIds = new List<int>();
                Owner.OrderList.BeginUpdate();
                // Orders are visited by descending Id, so order Ids 3, 7 and 5 are checked as 7, 5
                // and 3. Ids that CanProcessOrder accepts go to ResultsLoader in that order.
                foreach (OrderResultViewModel order in Orders.OrderByDescending(DelegateCache.Instance.SelectOrderId))
                {
                    if (Owner.CanProcessOrder(order))
                    {
                        orderIds.Add(order.Id);
                    }
                }
                Owner.OrderList.EndUpdate();
                Owner.ResultsLoader.AddToLoad(orderIds);
            }
        }

        private sealed partial class AggregateClosure
        {
            public CaseConcurrencyView Owner;
            public bool AggregateResult;
            public IEnumerable<int> OrderIds;
            public Func<bool, int, bool> Accumulator;
        }
    }
}
