/*
 * Nested helper classes for a toxicology result view, each holding the state that its predicates
 * and callbacks read. MergeContext loads status and internal comments for the chosen order ids,
 * then writes them into the owner's in-memory orders. It also writes run flags and ratio values
 * taken from the source rows, all between begin and end update calls on both grids. AggregateScope
 * folds over result entries to decide whether every one has an editable matching case.
 * FilterContext, EntryValidationContext and EntryKeyScope match orders, tests and results against
 * a single entry or key, so their fields must be set before their methods are called.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing {
    internal partial class ToxicologyResultsView : ResultEntryForm3 {
        private sealed partial class MergeContext {
            public ToxicologyResultsView Owner;
            public MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.IOrderServices OrderServices;
            public List<int> OrderIds;
            public List<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>> CommentsByStatus;
            public List<ToxicologyResult2> Sources;
            /// <summary>
            /// Runs the query at once through ToList, producing one group of order id, status and
            /// internal comments for each projected row of OrderIds.
            /// </summary>
            internal List<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>> LoadOrderComments() {
                return OrderServices.GetOrderResultsFromView(OrderIds)
                    .ProjectTo<OrderResultEntity>(LIS.Automapper.LISMapper.Instance.ConfigurationProvider)
                    .Select(c => new OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>(c.Id, c.Status, c.InternalComments))
                    .ToList();
            }

            /// <summary>
            /// Expects Owner, OrderIds, CommentsByStatus and Sources to be set; only orders whose
            /// id is in OrderIds are changed.
            /// </summary>
            internal void Merge() {
                // Both grids stay in update mode across the whole merge and the order refresh, and
                // are ended in reverse order below.
                Owner.OrderData.BeginUpdate();
                Owner.ResultData.BeginUpdate();
                foreach (var order in Owner.comments.Where(IsRequestedOrder)) {
                    // SingleOrDefault throws if two groups share the order's id; with no group the
                    // current status is kept.
                    order.Status = CommentsByStatus.SingleOrDefault(
                        c => c.Id == order.Id)?.Status ?? order.Status;
                    // A missing group or a group with null comments leaves the existing comments
                    // in place.
                    order.InternalComments = CommentsByStatus.SingleOrDefault(
                        c => c.Id == order.Id)?.InternalComments ?? order.InternalComments;
                    // Results are matched by id, so the Cast throws if a matched result is not a
                    // ResultToxicology.
                    foreach (var source in Sources.Where(DelegateCache.Instance.IsNotRatioType)) {
                        var results = order.Results.Where(r => r.Id == source.Id).Cast<ResultToxicology>();
                        foreach (var result in results) {
                            // Because result.Id equals source.Id here, this is true only when the
                            // source's ValidRunId equals its own id, for example Id 5 with
                            // ValidRunId 5 gives true and ValidRunId 9 gives false.
                            result.Updated = source.ValidRunId == result.Id;
                            result.SourceUpdated = source.ValidRunId == result.Id;
                            result.MarkedForReRun = source.MarkedForReRun;
                            result.Status = source.Status;
                        }
                    }
                    // Ratio sources copy both the valid-run values and the separate source-side
                    // values onto each ratio with the same id.
                    foreach (var ratioSource in Sources.Where(DelegateCache.Instance.IsRatioTypeEntry)) {
                        var ratioResults = order.RatioResults.Where(r => r.Id == ratioSource.Id);
                        foreach (var ratio in ratioResults) {
                            ratio.Updated = ratioSource.ValidRunId == ratio.Id;
                            ratio.SourceUpdated = ratioSource.ValidRunId == ratio.Id;
                            // ValidRun must be non-null for every matched ratio.
                            ratio.ValidRun.Result = ratioSource.Result;
                            ratio.ValidRun.SpecialResult = ratioSource.SpecialResult;
                            ratio.ValidRun.Flag = ratioSource.Flag;
                            ratio.ValidRun.Cutoff = ratioSource.CutOff;
                            ratio.ValidRun.ReportAs = ratioSource.ReportAs;
                            ratio.ValidRun.DeltaCheckId = ratioSource.DeltaCheckId;
                            ratio.ValidRun.ToxicologyVerificationValue = ratioSource.ToxicologyVerificationValue;
                            ratio.ValidRun.Comments = ratioSource.Comments;
                            ratio.ClinicalRangeComment = ratioSource.ClinicalRangeComment;
                            ratio.AlphaResultCode = ratioSource.AlphaResultCode;
                            ratio.MeasuringUnit = ratioSource.MeasuringUnit;
                            ratio.ReferenceRange = ratioSource.ReferenceRange;
                            ratio.SourceResult = ratioSource.SourceResult;
                            ratio.SourceSpecialResult = ratioSource.SourceSpecialResult;
                            ratio.SourceFlag = ratioSource.SourceFlag;
                            ratio.SourceCutOff = ratioSource.SourceCutOff;
                            ratio.SourceReportAs = ratioSource.SourceReportAs;
                            ratio.SourceComment = ratioSource.SourceComment;
                            ratio.SourceDeltaCheckId = ratioSource.SourceDeltaCheckId;
                            ratio.SourceToxicologyVerificationValue = ratioSource.SourceToxicologyVerificationValue;
                            ratio.SourceClinicalRangeComment = ratioSource.SourceClinicalRangeComment;
                            ratio.SourceAlphaResultCode = ratioSource.SourceAlphaResultCode;
                            ratio.SourceMeasuringUnit = ratioSource.SourceMeasuringUnit;
                            ratio.SourceReferenceRange = ratioSource.SourceReferenceRange;
                            ratio.Status = ratioSource.Status;
                        }
                    }
                }
                // Refreshes the orders while both grids are still in update mode.
                Owner.RefreshOrders();
                Owner.ResultData.EndUpdate();
                Owner.OrderData.EndUpdate();
            }

            /// <summary>
            /// Filter for the merge loop; Contains scans OrderIds linearly.
            /// </summary>
            internal bool IsRequestedOrder(OrderResultEntity order) {
                return OrderIds.Contains(order.Id);
            }
        }

        /// <summary>
        /// Decides whether each entry in Entries maps to a case the owner allows editing.
        /// </summary>
        private sealed class AggregateScope {
            public ToxicologyResultsView Owner;
            public bool AllUpdated;
            public IReadOnlyCollection<ResultToxicology> Entries;

            internal void ComputeAllUpdated() {
                Owner.ResultData.BeginUpdate();
                // Seeded with true, so an empty Entries gives true, and once a step returns false
                // every later step stays false.
                AllUpdated = Entries.Aggregate(true, AccumulateMatchedResult);
                Owner.ResultData.RefreshGrid();
                Owner.ResultData.EndUpdate();
            }

            internal bool AccumulateMatchedResult(bool allowed, ResultToxicology entry) {
                // A case matches only on both Id and RunNumber; two matching cases make
                // SingleOrDefault throw.
                var match = Owner.cases.SingleOrDefault(r => r.Id == entry.Id && r.RunNumber == entry.RunNumber);
                if (match != null) {
                    return Owner.CanEditResult(match) && allowed;
                } else {
                    // An entry with no matching case makes the whole result false.
                    return false;
                }
            }
        }

        /// <summary>
        /// Holds one entry so the view can find that entry's order and test and spot other updated
        /// runs.
        /// </summary>
        private sealed class FilterContext {
            public ResultToxicology Entry;

            internal bool MatchesEntryOrder(OrderResultEntity order) {
                return order.Id == Entry.OrderId;
            }

            /// <summary>
            /// Returns null when the order has no result for the entry's test, and throws if more
            /// than one matches.
            /// </summary>
            internal EditableResult FindTestResultForOrder(OrderResultEntity order) {
                return order.Results.SingleOrDefault(MatchesTestOfEntry);
            }

            internal bool MatchesTestOfEntry(EditableResult result) {
                return result.TestId == Entry.TestId;
            }

            /// <summary>
            /// True for a result already marked updated whose valid run differs from the entry's,
            /// for example ValidRunId 3 against the entry's 4.
            /// </summary>
            internal bool IsUpdatedWithDifferentRun(ResultToxicology result) {
                return result.Updated && result.ValidRunId != Entry.ValidRunId;
            }
        }

        /// <summary>
        /// Holds one validation pair so results can be matched against its key.
        /// </summary>
        private sealed class EntryKeyScope {
            public KeyValuePair<int, ResultEntryValidationResult> ResultPair;

            internal bool MatchesKeyId(ResultToxicology result) {
                return result.Id == ResultPair.Key;
            }
        }

        /// <summary>
        /// Applies the same order, test and updated-run matching as FilterContext to a single entry
        /// that is being validated.
        /// </summary>
        private sealed class EntryValidationContext {
            public ResultToxicology Entry;

            internal bool MatchesEntryOrder(OrderResultEntity order) {
                return order.Id == Entry.OrderId;
            }

            internal EditableResult FindTestResultForEntry(OrderResultEntity order) {
                return order.Results.SingleOrDefault(MatchesEntryTest);
            }

            internal bool MatchesEntryTest(EditableResult result) {
                return result.TestId == Entry.TestId;
            }

            internal bool IsUpdatedWithDifferentRunForEntry(ResultToxicology result) {
                return result.Updated && result.ValidRunId != Entry.ValidRunId;
            }
        }
    }
}
