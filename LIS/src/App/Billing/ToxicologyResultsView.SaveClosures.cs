/*
 * Small helper classes nested in the results view, each holding captured values for a predicate, a
 * projection or a save call used elsewhere in the view. Two of them build ResultToxicology rows:
 * one copies an existing row into a row whose only valid run is number 1, the other turns a result
 * DTO plus one of its test runs into a row for that run. The save helpers pass one captured
 * collection to a single service call. The removal helpers take rows out of the view's comments
 * binding list and fold every Remove outcome into one Success flag. No constructor assigns
 * anything, so every field must be set before its method is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace App.Billing;

/// <summary>
///     The results data entry form.
///     This form allows for manually updating results.
/// </summary>
internal partial class ToxicologyResultsView : ResultEntryForm3
{
    /// <summary>
    /// Run must be set before CloneResult is called, since the Updated flag is computed against
    /// Run.Id and Run.RunNumber.
    /// </summary>
    private sealed class FilterContext2
    {
        public OrderResultEntity Run;

        public FilterContext2()
        {
        }

        internal ResultToxicology CloneResult(ResultToxicology source)
        {
            ResultToxicology result = new ResultToxicology
            {
                Id = source.Id,
                OrderId = source.OrderId,
                TestId = source.TestId,
                Test = source.Test,
                OrderCollectionDate = source.OrderCollectionDate,
                ResultType = source.ResultType,
                Type = source.Type,
                Active = true
            };
            // A run number of 0 becomes 1 and any other value is kept, so source 0 gives 1 and
            // source 3 gives 3.
            result.RunNumber = source.RunNumber != 0 ? source.RunNumber : 1;
            result.Comments = source.Comments;
            // Updated survives only when the source was flagged and belongs to the order and run
            // held in Run. For example, a flagged source with OrderId 7 and run 2 compared with
            // Run Id 7 and run 1 gives false. The comparison uses the source's own RunNumber, not
            // the value set on the line above.
            result.Updated = source.Updated && source.OrderId == Run.Id && source.RunNumber == Run.RunNumber;
            result.CriticalResultData = source.CriticalResultData;
            result.UpdatedResultAdditionalInfo = source.UpdatedResultAdditionalInfo;
            // The copy gets a single valid run numbered 1 with IsTheOne set. Its current and
            // Source* values are filled from the same source fields, so they start out equal.
            result.ValidRun = new MIVITIX.Core.DataTransferObjects.Results.TestRunDTO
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
            };
            result.MeasuringUnit = source.MeasuringUnit;
            result.ReferenceRange = source.ReferenceRange;
            result.Result = source.Result;
            result.Status = source.Status;
            // The Source* properties take the same values as the current ones, so the clone starts
            // with matching snapshot and current values.
            result.SourceReferenceRange = source.ReferenceRange;
            result.SourceFlag = source.Flag;
            result.SourceMarkedForReRun = source.MarkedForReRun;
            result.SourceMeasuringUnit = source.MeasuringUnit;
            result.SourceReportAs = source.ReportAs;
            result.SourceResult = source.Result;
            // Copies SpecialResult from the source, like the other Source fields here.
            result.SourceSpecialResult = source.SpecialResult;
            // SourceActive is set to true, matching the Active value set in the initializer.
            result.SourceActive = true;
            return result;
        }
    }

    private sealed class CommentClosure
    {
        public List<MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO> Comments;

        public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderServices Services;

        public CommentClosure()
        {
        }

        /// <summary>
        /// The whole captured list goes to the service in one call, so Services and Comments must
        /// both be assigned first.
        /// </summary>
        internal void SaveComments()
        {
            Services.AddOrUpdateInternalComments(Comments);
        }
    }

    private sealed class ToxicologyClosure
    {
        public MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology.IResultToxicologyServices Services;

        public IEnumerable<MIVITIX.Core.DataTransferObjects.Results.Toxicology.ResultToxicologyDTO> Results;

        public ToxicologyClosure()
        {
        }

        /// <summary>
        /// All captured results are handed to Save in one call. Services and Results must be
        /// assigned before this runs.
        /// </summary>
        internal void SaveResults()
        {
            Services.Save(Results);
        }
    }

    private sealed class RunSaveClosure
    {
        public MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Toxicology.IResultToxicologyServices Services;

        public List<MIVITIX.Core.DataTransferObjects.Results.TestRunDTO> Runs;

        public RunSaveClosure()
        {
        }

        /// <summary>
        /// All captured runs go to SaveRuns in one call. Services and Runs must be assigned first.
        /// </summary>
        internal void SaveRuns()
        {
            Services.SaveRuns(Runs);
        }
    }

    private sealed class FirstResultClosure
    {
        public EditableResult Target;

        public FirstResultClosure()
        {
        }

        /// <summary>
        /// An order matches when its Id equals the OrderId of the captured result.
        /// </summary>
        internal bool MatchesOrder(PatientOrder order)
        {
            return order.Id == Target.OrderId;
        }
    }

    private sealed class GroupClosure
    {
        public IGrouping<OrderRunKey<int, int>, ResultToxicology> Group;

        public GroupClosure()
        {
        }

        /// <summary>
        /// Both parts of the group key must match: an entity with the right order Id but a
        /// different run number returns false.
        /// </summary>
        internal bool MatchesRunKey(OrderResultEntity entity)
        {
            if (entity.Id == Group.Key.OrderId)
            {
                return entity.RunNumber == Group.Key.RunNumber;
            }
            return false;
        }

        internal bool ContainsResultId(EditableResult result)
        {
            // Each result in the group is projected through GetChangeId, and the method checks
            // whether result.Id appears among the projected values. The selector delegate is
            // created on first use, stored in DelegateCache.RatioCountSelector and reused after
            // that.
            return Enumerable.Contains(Enumerable.Select(Group, DelegateCache.RatioCountSelector ?? (DelegateCache.RatioCountSelector = DelegateCache.Instance.GetChangeId)), result.Id);
        }
    }

    private sealed class ExcludedIdClosure
    {
        public List<int> ExcludedIds;

        public ExcludedIdClosure()
        {
        }

        /// <summary>
        /// Returns true when the result's Id is absent from ExcludedIds. Duplicate ids in the list
        /// do not change the outcome.
        /// </summary>
        internal bool IsNotExcluded(ResultToxicology result)
        {
            return !ExcludedIds.Contains(result.Id);
        }
    }

    private sealed class GroupClosure3
    {
        public IGrouping<int, PatientOrder> Group;

        public GroupClosure3()
        {
        }

        /// <summary>
        /// Matches every entity whose Id equals the key of the captured order group.
        /// </summary>
        internal bool MatchesOrderId(OrderResultEntity entity)
        {
            return entity.Id == Group.Key;
        }
    }

    private sealed class OrderIdMatchClosure
    {
        public OrderResultEntity Run;

        public OrderIdMatchClosure()
        {
        }

        /// <summary>
        /// Matches a summary by order id only; the run number of Run is not compared.
        /// </summary>
        internal bool MatchesOrder(GroupSummary<int, List<int>> summary)
        {
            return summary.OrderId == Run.Id;
        }
    }

    private sealed class RunIdMatchClosure
    {
        public OrderResultEntity Run;

        public RunIdMatchClosure()
        {
        }

        /// <summary>
        /// Requires both the order Id and the run number to equal those of Run.
        /// </summary>
        internal bool MatchesRun(OrderResultEntity entity)
        {
            if (entity.Id == Run.Id)
            {
                return entity.RunNumber == Run.RunNumber;
            }
            return false;
        }
    }

    private sealed class ProcessRunsClosure
    {
        public ToxicologyResultsView Owner;

        public bool Success;

        public IEnumerable<int> RunIds;

        public Func<bool, OrderResultEntity, bool> AccumulateRunPredicate;

        public Func<bool, int, bool> AccumulateIdPredicate;

        public ProcessRunsClosure()
        {
        }

        /// <summary>
        /// Aggregate starts from true and folds in the removals for each id, so Success stays true
        /// only if every Remove returned true. An empty RunIds leaves Success true and removes
        /// nothing.
        /// </summary>
        internal void Execute()
        {
            // The removals run between BeginUpdate and EndUpdate on OrderData, and the grid is
            // refreshed only after EndUpdate.
            Owner.OrderData.BeginUpdate();
            Success = Enumerable.Aggregate(RunIds, true, AccumulateIdPredicate ?? (AccumulateIdPredicate = RemoveRunsForId));
            Owner.OrderData.EndUpdate();
            Owner.OrderData.RefreshGrid();
        }

        internal bool RemoveRunsForId(bool success, int targetId)
        {
            IdMatchFilter filter = new IdMatchFilter();
            filter.TargetId = targetId;
            // Orders matching the id are cast to OrderResultEntity, and Cast throws if an item is
            // not one. ToList takes a snapshot before any Remove runs.
            List<OrderResultEntity> runs = Enumerable.ToList(Enumerable.Cast<OrderResultEntity>(Enumerable.Where(Owner.OrderDataSource, filter.MatchesId)));
            return Enumerable.Aggregate(runs, success, AccumulateRunPredicate ?? (AccumulateRunPredicate = RemoveRun));
        }

        internal bool RemoveRun(bool success, OrderResultEntity run)
        {
            // Remove is called first for every run, even after an earlier failure.
            // BindingList.Remove returns false when the item is not in the list, and from then on
            // the accumulated value stays false.
            return Owner.comments.Remove(run) & success;
        }
    }

    private sealed class IdMatchFilter
    {
        public int TargetId;

        public IdMatchFilter()
        {
        }

        internal bool MatchesId(PatientOrder order)
        {
            return order.Id == TargetId;
        }
    }

    private sealed class ProcessOrdersClosure
    {
        public ToxicologyResultsView Owner;

        public int TargetId;

        public int RunNumber;

        public bool Success;

        public Func<OrderResultEntity, bool> IdPredicate;

        public Func<bool, OrderResultEntity, bool> AccumulatePredicate;

        public ProcessOrdersClosure()
        {
        }

        internal void Execute()
        {
            Owner.OrderData.BeginUpdate();
            BindingList<OrderResultEntity> comments = Owner.comments;
            // The matches are copied with ToList before removal starts. Removing from comments
            // while a Where over comments is still being enumerated would make the enumerator
            // throw InvalidOperationException.
            List<OrderResultEntity> runs = Enumerable.ToList(Enumerable.Where(comments, IdPredicate ?? (IdPredicate = MatchesRunNumber)));
            // Starts from true, so no matching rows gives Success true. A single Remove that
            // returns false makes Success false.
            Success = Enumerable.Aggregate(runs, true, AccumulatePredicate ?? (AccumulatePredicate = RemoveRun));
            Owner.OrderData.EndUpdate();
            Owner.OrderData.RefreshGrid();
        }

        /// <summary>
        /// With TargetId 5 and RunNumber 2, only entities having both Id 5 and run 2 match.
        /// </summary>
        internal bool MatchesRunNumber(OrderResultEntity entity)
        {
            if (entity.Id == TargetId)
            {
                return entity.RunNumber == RunNumber;
            }
            return false;
        }

        internal bool RemoveRun(bool success, OrderResultEntity run)
        {
            return Owner.comments.Remove(run) & success;
        }
    }

    private sealed class OrderClosure
    {
        public OrderResultBase Order;

        public OrderClosure()
        {
        }

        /// <summary>
        /// Matches every editable result that belongs to the captured order, by comparing OrderId
        /// with the order's Id.
        /// </summary>
        internal bool MatchesOrder(EditableResult result)
        {
            return result.OrderId == Order.Id;
        }
    }

    private sealed class ResultClosure
    {
        public MIVITIX.Core.DataTransferObjects.Results.Toxicology.ResultToxicologyDTO Source;

        public ResultClosure()
        {
        }

        /// <summary>
        /// Builds one row per test run of the captured result. Identifiers and order-level data
        /// come from Source, and values that vary per run come from run.
        /// </summary>
        internal ResultToxicology ToResult(MIVITIX.Core.DataTransferObjects.Results.TestRunDTO run)
        {
            ResultToxicology result = new ResultToxicology
            {
                Id = Source.Id,
                OrderId = Source.OrderId,
                TestId = Source.TestId,
                OrderCollectionDate = Source.OrderCollectionDate,
                ResultType = Source.ResultType,
                Type = Source.Type,
                Active = run.Active,
                RunNumber = run.RunNumber,
                ValidRunId = run.Id,
                ValidRun = run,
                Comments = run.Comments,
                ToxicologyVerificationValue = run.ToxicologyVerificationValue
            };
            // Only the run whose Id equals Source.ValidRunId is marked Updated. With ValidRunId 40
            // and runs 39 and 40, only the row for run 40 gets true.
            result.Updated = Source.ValidRunId == run.Id;
            result.CriticalResultData = Source.CriticalResultData;
            result.UpdatedResultAdditionalInfo = Source.UpdatedResultAdditionalInfo;
            result.MeasuringUnit = Source.MeasuringUnit;
            result.ReferenceRange = Source.ReferenceRange;
            result.Status = Source.Status;
            // A null id collection leaves OrderMedications null. Otherwise each row gets its own
            // new list.
            result.OrderMedications = Source.OrderMedicationIds?.ToList();
            result.SourceUpdated = Source.ValidRunId == run.Id;
            result.SourceResult = run.Result;
            result.SourceSpecialResult = run.SpecialResult;
            result.SourceFlag = run.Flag;
            result.SourceCutOff = run.Cutoff;
            result.SourceReportAs = run.ReportAs;
            result.SourceDeltaCheckId = run.DeltaCheckId;
            result.SourceComment = run.SourceComments;
            result.SourceToxicologyVerificationValue = run.ToxicologyVerificationValue;
            // Critical data, unit and range snapshots come from Source rather than run, so every
            // row built from the same DTO shares them.
            result.SourceCriticalResultData = Source.CriticalResultData;
            result.SourceMeasuringUnit = Source.MeasuringUnit;
            result.SourceReferenceRange = Source.ReferenceRange;
            result.SourceActive = run.SourceActive;
            return result;
        }
    }

    private sealed partial class CallbackClosure
    {
        public ToxicologyResultsView Processor;

        public IEnumerable<OrderResultBase> Orders;

        public CallbackClosure()
        {
        }
    }
}
