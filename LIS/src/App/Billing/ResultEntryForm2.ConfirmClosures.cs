/*
 * These nested helper classes each hold a few fields set by the caller and expose instance methods
 * used as predicates, projections, aggregation steps or save actions. The matchers compare
 * results, runs, orders and groups by order id, test id, result id or run number. The two
 * factories build ResultStandardItem rows, either from an existing item or from one TestRunDTO of
 * a result. The savers pass their collections to the order or result services, and the removal
 * aggregators remove matching runs from the form's Orders list inside a grid update bracket. Every
 * method reads its fields without null checks, so they must be assigned before the first call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace App.Billing
{
    [Area(typeof(ResourceEntry22))]
    partial class ResultEntryForm2 : ResultEntryForm3
    {
        /// <summary>
        /// Holds a validation entry keyed by result id; MatchesValidationKey accepts an item only
        /// when its Id equals that key, so key 42 matches just the items whose Id is 42.
        /// </summary>
        private sealed class ValidationErrorContext
        {
            public KeyValuePair<int, ResultEntryValidationResult> ValidationEntry;
            public Func<ResultStandardItem, bool> ResultPredicate;

            internal bool MatchesValidationKey(ResultStandardItem item)
            {
                return item.Id == ValidationEntry.Key;
            }
        }

        /// <summary>
        /// Matches runs, tests and items against one existing result, comparing by its OrderId,
        /// TestId and ValidRunId.
        /// </summary>
        private sealed class ExistingResultMatcher
        {
            public ResultStandardItem ExistingResult;
            public Func<EditableResult, bool> TestPredicate;

            internal bool MatchesOrder(RatioOrderResult run)
            {
                return run.Id == ExistingResult.OrderId;
            }

            internal EditableResult FindOrderTest(RatioOrderResult run)
            {
                // The TestId predicate is built on the first call and kept in TestPredicate for
                // later calls. SingleOrDefault gives null when the run has no result for the test
                // and throws when more than one result shares the TestId.
                return run.Results.SingleOrDefault(TestPredicate ?? (TestPredicate = MatchesTestId));
            }

            internal bool MatchesTestId(EditableResult result)
            {
                return result.TestId == ExistingResult.TestId;
            }

            /// <summary>
            /// True only for an item marked Updated whose ValidRunId differs from the existing one.
            /// For example, an updated item with run 7 against existing run 5 gives true, and an
            /// item that is not updated gives false whatever its run. The ids are nullable, so null
            /// against 5 counts as different.
            /// </summary>
            internal bool NeedsRunUpdate(ResultStandardItem item)
            {
                if (item.Updated)
                {
                    return item.ValidRunId != ExistingResult.ValidRunId;
                }
                return false;
            }
        }

        private sealed class ResultRunFactory
        {
            public RatioOrderResult Run;

            /// <summary>
            /// Copies the source item into a new active item with one fresh ValidRun numbered 1 and
            /// marked IsTheOne. Current and Source* values come from the same source, so the copy
            /// starts unchanged. A RunNumber of 0 becomes 1, while 3 stays 3. Updated is true only
            /// when the source's ValidRunId equals the Id of the Run field, which must be set
            /// first.
            /// </summary>
            internal ResultStandardItem CreateResultFromRun(ResultStandardItem source)
            {
                ResultStandardItem item = new ResultStandardItem()
                {
                    Id = source.Id,
                    OrderId = source.OrderId,
                    TestId = source.TestId,
                    Test = source.Test,
                    OrderCollectionDate = source.OrderCollectionDate,
                    ResultType = source.ResultType,
                    Type = source.Type,
                    Active = true,
                    RunNumber = source.RunNumber != 0 ? source.RunNumber : 1,
                    Comments = source.Comments,
                    Updated = source.ValidRunId == Run.Id,
                    CriticalResultData = source.CriticalResultData,
                    UpdatedResultAdditionalInfo = source.UpdatedResultAdditionalInfo,
                    ValidRun = new MIVITIX.Core.DataTransferObjects.Results.TestRunDTO()
                    {
                        Flag = source.Flag,
                        ReportAs = source.ReportAs,
                        Result = source.Result,
                        Cutoff = source.CutOff,
                        RunNumber = 1,
                        SourceActive = true,
                        SourceCutOff = source.CutOff,
                        SourceFlag = source.Flag,
                        SourceReportAs = source.ReportAs,
                        SourceResult = source.Result,
                        SourceSpecialResult = source.SpecialResult,
                        SourceSymbol = source.Symbol,
                        SpecialResult = source.SpecialResult,
                        Symbol = source.Symbol,
                        IsTheOne = true
                    },
                    MeasuringUnit = source.MeasuringUnit,
                    ReferenceRange = source.ReferenceRange,
                    Result = source.Result,
                    Status = source.Status,
                    SourceReferenceRange = source.ReferenceRange,
                    SourceFlag = source.Flag,
                    SourceMarkedForReRun = source.MarkedForReRun,
                    SourceMeasuringUnit = source.MeasuringUnit,
                    SourceReportAs = source.ReportAs,
                    SourceResult = source.Result,
                    SourceSpecialResult = source.SourceSpecialResult,
                    SourceActive = true
                };
                return item;
            }
        }

        private sealed class CommentHolder
        {
            public List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO> Comments;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderServices OrderServices;

            /// <summary>
            /// Sends the whole Comments list in one AddOrUpdateInternalComments call; both fields
            /// must be assigned beforehand.
            /// </summary>
            internal void SaveComments()
            {
                OrderServices.AddOrUpdateInternalComments(Comments);
            }
        }

        private sealed class ResultStandardSaver
        {
            public MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.IResultStandardServices ResultServices;
            public IEnumerable<MIVITIX.Core.DataTransferObjects.Results.Standard.ResultStandardDTO> Results;

            /// <summary>
            /// Passes the Results sequence to the result service in a single Save call.
            /// </summary>
            internal void SaveResults()
            {
                ResultServices.Save(Results);
            }
        }

        private sealed class RunSaver
        {
            public MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.IResultStandardServices ResultServices;
            public List<MIVITIX.Core.DataTransferObjects.Results.TestRunDTO> Runs;

            /// <summary>
            /// Passes the Runs list to the result service in a single SaveRuns call.
            /// </summary>
            internal void SaveRuns()
            {
                ResultServices.SaveRuns(Runs);
            }
        }

        private sealed class OrderIdMatcher
        {
            public EditableResult Test;

            /// <summary>
            /// Accepts an order whose Id equals the OrderId of the held test.
            /// </summary>
            internal bool MatchesTestOrder(PatientOrder order)
            {
                return order.Id == Test.OrderId;
            }
        }

        private sealed class GroupedResultMatcher
        {
            public IGrouping<OrderRunKey<int, int>, ResultStandardItem> ResultGroup;

            /// <summary>
            /// The group key carries both an order id and a run number, and a run matches only when
            /// both are equal, so run 2 of order 10 does not match the group for run 1 of order 10.
            /// </summary>
            internal bool MatchesRunGroupOrder(RatioOrderResult run)
            {
                if (run.Id == ResultGroup.Key.OrderId)
                {
                    return run.RunNumber == ResultGroup.Key.RunNumber;
                }
                return false;
            }

            internal bool ContainsIdInGroup(EditableResult result)
            {
                // Projects the group's items through the shared GetEntryId delegate and looks for
                // the result's Id. The group is scanned again on every call.
                return ResultGroup.Select(DelegateCache.Instance.GetEntryId).Contains(result.Id);
            }
        }

        private sealed class ExcludedIdFilter
        {
            public List<int> ExcludedIds;

            internal bool IsNotExcluded(ResultStandardItem item)
            {
                // List.Contains is a linear scan, so each call costs time in proportion to the
                // number of excluded ids.
                return !ExcludedIds.Contains(item.Id);
            }
        }

        private sealed class GroupFilter
        {
            public IGrouping<int, PatientOrder> OrderGroup;

            internal bool MatchesGroupKey(RatioOrderResult run)
            {
                // Matches a run whose Id equals the key of the patient order group.
                return run.Id == OrderGroup.Key;
            }
        }

        private sealed class RunOrderMatcher
        {
            public RatioOrderResult Order;

            internal bool MatchesOrderId(GroupSummary<int, List<int>> summary)
            {
                // Picks the summary that belongs to the held order's Id.
                return summary.OrderId == Order.Id;
            }
        }

        private sealed class RunKeyMatcher
        {
            public RatioOrderResult Target;

            /// <summary>
            /// Same-order runs differ by RunNumber, so both Id and RunNumber must match the target.
            /// </summary>
            internal bool MatchesRun(RatioOrderResult run)
            {
                if (run.Id == Target.Id)
                {
                    return run.RunNumber == Target.RunNumber;
                }
                return false;
            }
        }

        private sealed class RemovalAggregator
        {
            public ResultEntryForm2 Owner;
            public bool AllRemoved;
            public IEnumerable<int> Ids;
            public Func<bool, RatioOrderResult, bool> RemoveAccumulator;
            public Func<bool, int, bool> IdAccumulator;

            /// <summary>
            /// BeginUpdate and EndUpdate bracket the removals so the grid is not redrawn once per
            /// removed run, and RefreshGrid runs once after the bracket closes.
            /// </summary>
            internal void ProcessIds()
            {
                Owner.OrderData.BeginUpdate();
                // Aggregates over Ids with a seed of true and stores the final value in
                // AllRemoved. With no ids, AllRemoved stays true.
                AllRemoved = Ids.Aggregate(true, IdAccumulator ?? (IdAccumulator = AccumulateIdRemovals));
                Owner.OrderData.EndUpdate();
                Owner.OrderData.RefreshGrid();
            }

            internal bool AccumulateIdRemovals(bool allRemoved, int id)
            {
                IdMatchFilter filter = new IdMatchFilter();
                filter.TargetId = id;
                // Finds the orders with this id in OrderDataSource and casts them to
                // RatioOrderResult, which throws if one is of another type. ToList takes a
                // snapshot, so the removals below do not run while the query is still being
                // enumerated.
                List<RatioOrderResult> runs = Owner.OrderDataSource.Where(filter.MatchesTargetId).Cast<RatioOrderResult>().ToList();
                return runs.Aggregate(true, RemoveAccumulator ?? (RemoveAccumulator = RemoveRun));
            }

            internal bool RemoveRun(bool allRemoved, RatioOrderResult run)
            {
                // Remove returns false when the run is not in Orders. Once any Remove fails, the
                // accumulated value stays false.
                return Owner.Orders.Remove(run) & allRemoved;
            }
        }

        private sealed class IdMatchFilter
        {
            public int TargetId;

            internal bool MatchesTargetId(PatientOrder order)
            {
                return order.Id == TargetId;
            }
        }

        private sealed class RunRemovalAggregator
        {
            public ResultEntryForm2 Owner;
            public int TargetId;
            public int TargetRunNumber;
            public bool AllRemoved;
            public Func<RatioOrderResult, bool> RunMatcher;
            public Func<bool, RatioOrderResult, bool> RemoveAccumulator;

            /// <summary>
            /// Removes every run of one order that carries TargetRunNumber. It uses the same
            /// bracket and refresh as ProcessIds, and the delegates are cached on first use.
            /// </summary>
            internal void ProcessRuns()
            {
                Owner.OrderData.BeginUpdate();
                BindingList<RatioOrderResult> orders = Owner.Orders;
                // The matches are copied to a list before any removal, because removing from
                // Orders while the Where query is still enumerating it would throw.
                List<RatioOrderResult> runs = orders.Where(RunMatcher ?? (RunMatcher = MatchesTargetRun)).ToList();
                // With no matching run, AllRemoved is true. Otherwise it is true only if every
                // Remove succeeded.
                AllRemoved = runs.Aggregate(true, RemoveAccumulator ?? (RemoveAccumulator = RemoveAndAccumulate));
                Owner.OrderData.EndUpdate();
                Owner.OrderData.RefreshGrid();
            }

            internal bool MatchesTargetRun(RatioOrderResult run)
            {
                return run.Id == TargetId && run.RunNumber == TargetRunNumber;
            }

            internal bool RemoveAndAccumulate(bool allRemoved, RatioOrderResult run)
            {
                return Owner.Orders.Remove(run) & allRemoved;
            }
        }

        private sealed class OrderMatchFilter
        {
            public OrderResultBase Order;

            /// <summary>
            /// Accepts a result whose OrderId equals the held order's Id.
            /// </summary>
            internal bool MatchesOrderId(EditableResult result)
            {
                return result.OrderId == Order.Id;
            }
        }

        private sealed class ResultContext
        {
            public MIVITIX.Core.DataTransferObjects.Results.Standard.ResultStandardDTO Source;

            /// <summary>
            /// Builds one row for a single run of the Source result. Order, test and range data
            /// come from Source, while activity, run number, comments and result values come from
            /// the run. Updated and SourceUpdated are true only for the run whose Id equals
            /// Source.ValidRunId, so with runs 10 and 11 and a ValidRunId of 11, only the row for
            /// run 11 is Updated.
            /// </summary>
            internal ResultStandardItem CreateFromTestRun(MIVITIX.Core.DataTransferObjects.Results.TestRunDTO run)
            {
                ResultStandardItem item = new ResultStandardItem()
                {
                    Id = Source.Id,
                    OrderId = Source.OrderId,
                    TestId = Source.TestId,
                    OrderCollectionDate = Source.OrderCollectionDate,
                    ResultType = Source.ResultType,
                    Type = Source.Type,
                    Active = run.Active,
                    RunNumber = run.RunNumber,
                    ValidRunId = new System.Nullable<System.Int32>(run.Id),
                    ValidRun = run,
                    Comments = run.Comments,
                    Updated = Source.ValidRunId == run.Id,
                    CriticalResultData = Source.CriticalResultData,
                    UpdatedResultAdditionalInfo = Source.UpdatedResultAdditionalInfo,
                    MeasuringUnit = Source.MeasuringUnit,
                    ReferenceRange = Source.ReferenceRange,
                    Status = Source.Status,
                    SourceUpdated = Source.ValidRunId == run.Id,
                    SourceSymbol = run.Symbol,
                    SourceResult = run.Result,
                    SourceSpecialResult = run.SpecialResult,
                    SourceFlag = run.Flag,
                    SourceCutOff = run.Cutoff,
                    SourceReportAs = run.ReportAs,
                    SourceDeltaCheckId = run.DeltaCheckId,
                    SourceComment = run.Comments,
                    SourceCriticalResultData = Source.CriticalResultData,
                    SourceMeasuringUnit = Source.MeasuringUnit,
                    SourceReferenceRange = Source.ReferenceRange,
                    SourceUpdatedResultAdditionalInfo = Source.SourceUpdatedResultAdditionalInfo,
                    SourceActive = run.Active
                };
                return item;
            }
        }

        private sealed partial class ResultEntryHolder
        {
            /// <summary>
            /// Back-reference to the form that owns this holder.
            /// </summary>
            public ResultEntryForm2 Owner;
            public IEnumerable<OrderResultBase> Orders;
        }
    }
}
