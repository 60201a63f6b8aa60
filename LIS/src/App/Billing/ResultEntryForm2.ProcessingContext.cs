/*
 * Pushes fresh result and order data back into the orders and results shown on the result entry
 * form. ProcessingContext holds the order, result and test ids for the screen: MarkRerun flags
 * results, LoadResultRecords and LoadOrderCommentSets read records and per-order status and
 * comments, and Synchronize copies them onto Owner.Orders inside one BeginUpdate/EndUpdate
 * bracket. Synchronize reads ResultRecords and CommentSets, so both must be filled before it runs.
 * The capture classes each hold one order, record or run so their methods can serve as LINQ
 * predicates, and ConcurrencyCheckContext folds a set of runs into one flag saying whether all of
 * them can still be edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using LIS.Automapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ResultEntryForm2 : ResultEntryForm3
    {
        private sealed partial class ProcessingContext
        {
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderServices OrderServices;
            public MIVITIX.Core.BusinessLogic.Services.Results.Standard.ResultStandardServices ResultServices;
            public ResultEntryForm2 Owner;
            /// <summary>
            /// Filter over Owner.Orders; when null, Synchronize sets it to IsOrderIdSelected on
            /// first use and keeps it for later calls.
            /// </summary>
            public System.Func<RatioOrderResult, bool> OrderFilter;
            /// <summary>
            /// Tests on screen; HasMatchingRatio compares only their TestId values with formula
            /// item test ids.
            /// </summary>
            public List<ResultStandardItem> orderTests;
            public List<int> OrderIds;
            public List<int> ResultIds;
            /// <summary>
            /// Read together with ResultIds but never passed to MarkRerun; ids found in both lists
            /// are read once because of the Union.
            /// </summary>
            public List<int> SecondaryResultIds;
            public List<TestResultItem> ResultRecords;
            /// <summary>
            /// At most one set per order id is expected, since Synchronize looks them up with
            /// SingleOrDefault, which throws when two sets share an id.
            /// </summary>
            public List<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>> CommentSets;

            /// <summary>
            /// An order takes part when it holds one of the tests on screen.
            /// </summary>
            internal bool IsAllowedOrder(RatioOrderResult order)
            {
                // List.Contains makes this a linear scan of OrderIds; the test is the same as
                // IsOrderIdSelected.
                return OrderIds.Contains(order.Id);
            }

            /// <summary>
            /// A ratio result takes part when one of its formulas uses a test on screen, as
            /// ResultEntryForm's ResultLoader.HasRatioFormulas does.
            /// </summary>
            internal bool HasMatchingRatio(ResultStandardItem result)
            {
                // A formula with no item test id counts as 0, so it matches only a test whose id
                // is 0. Example: formula item ids {5, null} against test ids {5, 7} gives true;
                // {9, null} gives false.
                return result.Test.RatioFormulas.Any(formula => orderTests.Select(test => test.TestId).Contains(formula.FormulaItemTestId.GetValueOrDefault()));
            }

            /// <summary>
            /// Marks the results on screen for rerun before they are read again.
            /// </summary>
            internal void MarkRerun()
            {
                // Only ResultIds are marked, so secondary results are read later without being
                // flagged.
                ResultServices.MarkForRerun(ResultIds, null, LocationType.ResultEntry, UserAuthenticator.CurrentUserId);
            }

            internal List<TestResultItem> LoadResultRecords()
            {
                // Records of Type 8 or 16, released records and cancelled records are dropped
                // before mapping. Cast throws if the service returns anything other than
                // ResultStandardDTO, and AsQueryable over the in-memory list lets ProjectTo run
                // the AutoMapper projection in memory.
                return Enumerable.Cast<ResultStandardDTO>(ResultServices.GetResultById(ResultIds.Union(SecondaryResultIds), c => (int)c.Type != 8 && (int)c.Type != 16 && !c.Released && !c.Cancelled))
                    .AsQueryable()
                    .ProjectTo<TestResultItem>(LISMapper.Instance.ConfigurationProvider)
                    .ToList();
            }

            internal List<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>> LoadOrderCommentSets()
            {
                // ProjectTo composes onto the service query, so the Select built below is added to
                // the same query rather than run over loaded objects.
                IQueryable<RatioOrderResult> orders = OrderServices.GetOrderResultsFromView(OrderIds)
                    .ProjectTo<RatioOrderResult>(LISMapper.Instance.ConfigurationProvider);

                Type groupType = typeof(OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>);
                ParameterExpression order = Expression.Parameter(typeof(RatioOrderResult), ResourceStrings.GetString2(6503));
                // Passing the three properties after the arguments tells the expression tree that
                // each constructor argument fills that property, as anonymous types do, so a query
                // provider can translate the projection. GetConstructor returns null if the
                // argument types stop matching, and Expression.New then throws.
                NewExpression group = Expression.New(
                    groupType.GetConstructor(new[] { typeof(int), typeof(OrderStatus), typeof(List<OrderInternalCommentDTO>) }),
                    new Expression[]
                    {
                        Expression.Property(order, nameof(RatioOrderResult.Id)),
                        Expression.Property(order, nameof(RatioOrderResult.Status)),
                        Expression.Property(order, nameof(RatioOrderResult.InternalComments))
                    },
                    groupType.GetProperty("Id"),
                    groupType.GetProperty("Status"),
                    groupType.GetProperty("InternalComments"));

                // The query runs only at ToList.
                return orders
                    .Select(Expression.Lambda<Func<RatioOrderResult, OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>>>(group, order))
                    .ToList();
            }

            internal void Synchronize()
            {
                // Both grids stay suspended until the end of the method and are resumed in reverse
                // order.
                Owner.OrderData.BeginUpdate();
                Owner.ResultData.BeginUpdate();

                foreach (RatioOrderResult selectedOrder in Owner.Orders.Where(OrderFilter ?? (OrderFilter = IsOrderIdSelected)))
                {
                    var orderCapture = new OrderCapture { Order = selectedOrder };
                    // A missing comment set leaves the order's current status; the same rule
                    // applies to its internal comments on the next line.
                    orderCapture.Order.Status = CommentSets.SingleOrDefault(orderCapture.MatchesCommentSet)?.Status ?? orderCapture.Order.Status;
                    orderCapture.Order.InternalComments = CommentSets.SingleOrDefault(orderCapture.MatchesCommentSetById)?.InternalComments ?? orderCapture.Order.InternalComments;

                    // The selector is created once and cached in DelegateCache for later calls;
                    // this pass updates the order's plain results, and the next pass updates its
                    // ratio results.
                    foreach (TestResultItem record in ResultRecords.Where(DelegateCache.TypedEntryMatches ?? (DelegateCache.TypedEntryMatches = DelegateCache.Instance.IsNotTypeTwo)))
                    {
                        var resultCapture = new ResultCapture { Record = record };
                        // Each record gets its own capture, so the cached RunFilter lives only for
                        // this inner loop. Cast throws if a matched result is not a
                        // ResultStandardItem.
                        foreach (ResultStandardItem result in orderCapture.Order.Results.Where(resultCapture.RunFilter ?? (resultCapture.RunFilter = resultCapture.MatchesRecordId)).Cast<ResultStandardItem>())
                        {
                            // Only the result whose id equals the record's ValidRunId is flagged.
                            // Example: a record with ValidRunId 42 sets Updated for a result with
                            // id 42 and clears it for id 43.
                            result.Updated = resultCapture.Record.ValidRunId == result.Id;
                            result.SourceUpdated = resultCapture.Record.ValidRunId == result.Id;
                            result.MarkedForReRun = resultCapture.Record.MarkedForReRun;
                            result.Status = resultCapture.Record.Status;
                        }
                    }

                    foreach (TestResultItem record in ResultRecords.Where(DelegateCache.TypedEntryFlag ?? (DelegateCache.TypedEntryFlag = DelegateCache.Instance.IsTypeTwoTyped)))
                    {
                        var runCapture = new RunCapture { Record = record };
                        foreach (ResultStandardItem ratio in orderCapture.Order.RatioResults.Where(runCapture.RunFilter ?? (runCapture.RunFilter = runCapture.MatchesRunId)))
                        {
                            ratio.Updated = runCapture.Record.ValidRunId == ratio.Id;
                            ratio.SourceUpdated = runCapture.Record.ValidRunId == ratio.Id;
                            // Each ratio's valid run takes the record's values, and its Source
                            // fields take the record's source values, so the screen shows what was
                            // just read.
                            ratio.ValidRun.Result = runCapture.Record.Result;
                            ratio.ValidRun.SpecialResult = runCapture.Record.SpecialResult;
                            ratio.ValidRun.Flag = runCapture.Record.Flag;
                            ratio.ValidRun.Cutoff = runCapture.Record.CutOff;
                            ratio.ValidRun.ReportAs = runCapture.Record.ReportAs;
                            ratio.ValidRun.DeltaCheckId = runCapture.Record.DeltaCheckId;
                            ratio.ValidRun.Comments = runCapture.Record.Comments;
                            ratio.ClinicalRangeComment = runCapture.Record.ClinicalRangeComment;
                            ratio.AlphaResultCode = runCapture.Record.AlphaResultCode;
                            ratio.MeasuringUnit = runCapture.Record.MeasuringUnit;
                            ratio.ReferenceRange = runCapture.Record.ReferenceRange;
                            ratio.SourceResult = runCapture.Record.SourceResult;
                            ratio.SourceSpecialResult = runCapture.Record.SourceSpecialResult;
                            ratio.SourceFlag = runCapture.Record.SourceFlag;
                            ratio.SourceCutOff = runCapture.Record.SourceCutOff;
                            ratio.SourceReportAs = runCapture.Record.SourceReportAs;
                            ratio.SourceComment = runCapture.Record.SourceComment;
                            ratio.SourceDeltaCheckId = runCapture.Record.SourceDeltaCheckId;
                            ratio.SourceClinicalRangeComment = runCapture.Record.SourceClinicalRangeComment;
                            ratio.SourceAlphaResultCode = runCapture.Record.SourceAlphaResultCode;
                            ratio.SourceMeasuringUnit = runCapture.Record.SourceMeasuringUnit;
                            ratio.SourceReferenceRange = runCapture.Record.SourceReferenceRange;
                            ratio.Status = runCapture.Record.Status;
                        }
                    }
                }

                // The refresh runs while both grids are still suspended, so it is drawn once when
                // they resume.
                Owner.RefreshOrders();
                Owner.ResultData.EndUpdate();
                Owner.OrderData.EndUpdate();
            }

            /// <summary>
            /// Synchronize uses this as its default order filter.
            /// </summary>
            internal bool IsOrderIdSelected(RatioOrderResult order)
            {
                return OrderIds.Contains(order.Id);
            }
        }

        /// <summary>
        /// Holds one order so its methods can match comment sets by id; both methods apply the same
        /// test.
        /// </summary>
        private sealed class OrderCapture
        {
            public RatioOrderResult Order;

            internal bool MatchesCommentSet(OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>> commentSet)
            {
                return commentSet.Id == Order.Id;
            }

            internal bool MatchesCommentSetById(OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>> commentSet)
            {
                return commentSet.Id == Order.Id;
            }
        }

        /// <summary>
        /// Holds one record for matching plain results by id.
        /// </summary>
        private sealed class ResultCapture
        {
            public TestResultItem Record;
            public Func<EditableResult, bool> RunFilter;

            internal bool MatchesRecordId(EditableResult result)
            {
                return result.Id == Record.Id;
            }
        }

        /// <summary>
        /// Holds one record for matching ratio results by id.
        /// </summary>
        private sealed class RunCapture
        {
            public TestResultItem Record;
            public Func<ResultStandardItem, bool> RunFilter;

            internal bool MatchesRunId(ResultStandardItem run)
            {
                return run.Id == Record.Id;
            }
        }

        private sealed class ConcurrencyCheckContext
        {
            public ResultEntryForm2 Owner;
            public bool AllValid;
            public IReadOnlyCollection<ResultStandardItem> Runs;
            public Func<bool, ResultStandardItem, bool> AccumulateValidity;

            internal void ComputeValidity()
            {
                Owner.ResultData.BeginUpdate();
                // The fold starts at true, so an empty Runs gives true and AllValid stays true.
                AllValid = Runs.Aggregate(true, AccumulateValidity ?? (AccumulateValidity = AccumulateRun));
                Owner.ResultData.RefreshGrid();
                Owner.ResultData.EndUpdate();
            }

            internal bool AccumulateRun(bool valid, ResultStandardItem run)
            {
                var matcher = new RunMatcher { Run = run };
                // A run is found only when both its id and its run number match, and
                // SingleOrDefault throws if two results match.
                EditableResult current = Owner.results.SingleOrDefault(matcher.MatchesRunNumber);
                if (!(current is null))
                {
                    // The non-short-circuit & still calls CanEditResult after an earlier run has
                    // failed. Example: editable, editable, not editable gives true, true, false.
                    return Owner.CanEditResult(current) & valid;
                }
                // A run with no matching result makes the total false, and every later step then
                // gives false whatever CanEditResult returns.
                return false;
            }
        }

        private sealed class RunMatcher
        {
            public ResultStandardItem Run;

            internal bool MatchesRunNumber(ResultStandardItem candidate)
            {
                if (candidate.Id == Run.Id)
                {
                    // Same id with a different run number is no match.
                    return candidate.RunNumber == Run.RunNumber;
                }
                return false;
            }
        }

        private sealed class RunFilter
        {
            public ResultStandardItem Run;

            /// <summary>
            /// Match an order or a result to this run's order id and test id.
            /// </summary>
            internal bool MatchesOrderOfRun(RatioOrderResult order)
            {
                return order.Id == Run.OrderId;
            }

            internal bool MatchesTestOfRun(EditableResult result)
            {
                return result.TestId == Run.TestId;
            }

            internal bool IsValidRunChanged(ResultStandardItem candidate)
            {
                // A changed valid run counts only on an updated candidate. Example: with the run's
                // ValidRunId 7, an updated candidate with 8 gives true, one with 7 gives false,
                // and one not updated gives false.
                if (candidate.Updated)
                {
                    return candidate.ValidRunId != Run.ValidRunId;
                }
                return false;
            }
        }
    }
}
