/*
 * Merges saved order statuses, internal comments and microbiology results back into the form's
 * bound order list, saves and refreshes the selected results, and builds a form whose results are
 * loaded asynchronously. SaveContext.SaveResults walks the orders whose ids are in OrderIds and
 * copies matching status, comment and result fields onto them, inside BeginUpdate/EndUpdate on
 * both grids. The small scope classes each hold a captured value and expose the predicate or
 * action handed to LINQ queries and Task.Run. RefreshStateMachine stamps the entered text onto the
 * selected results, saves them on a background task and then refreshes the selection.
 * LoadResultsAsyncState constructs a form from a SelectionOptions, awaits its LoadResultsAsync and
 * returns it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class AlphaMicrobiologyResultEntry : ResultEntryForm3
    {
        private sealed partial class SaveContext
        {
            /// <summary>
            /// Copies the saved state back onto the bound orders. Both grids are put in update mode
            /// first so the many property sets below are applied as one batch, and they are ended
            /// in reverse order. If any SingleOrDefault finds more than one entry with the same id,
            /// it throws before EndUpdate is reached.
            /// </summary>
            internal void SaveResults()
            {
                Owner.OrderData.BeginUpdate();
                Owner.ResultData.BeginUpdate();
                BindingList<PatientOrder> orders = Owner.orderItems;
                // The filter delegate is created on the first call and stored in OrderFilter, so
                // later calls reuse it.
                Func<PatientOrder, bool> filter = OrderFilter;
                if (filter == null)
                {
                    filter = (OrderFilter = new Func<PatientOrder, bool>(IsInOrderIds));
                }
                using (IEnumerator<PatientOrder> enumerator = orders.Where(filter).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // A new scope per order gives each predicate below its own Item to compare
                        // against.
                        OrderItemScope itemScope = new OrderItemScope();
                        itemScope.Item = enumerator.Current;
                        // An order with no matching entry keeps its values. For example, if order
                        // 7 has no entry in OrderGroups, its Status and InternalComments stay
                        // unchanged, because the null from SingleOrDefault falls through the ??
                        // operator.
                        itemScope.Item.Status = (OrderGroups.SingleOrDefault(new Func<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>, bool>(itemScope.MatchesStatusEntry))?.Status ?? itemScope.Item.Status);
                        itemScope.Item.InternalComments = (OrderGroups.SingleOrDefault(new Func<OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>>, bool>(itemScope.MatchesCommentsEntry))?.InternalComments ?? itemScope.Item.InternalComments);
                        // Results are grouped by order id, so the group whose Key equals the
                        // order's Id holds every saved result for that order. If no group matches,
                        // the order's results are left untouched.
                        IGrouping<int, MicrobiologyTestResult> group = ResultGroups.SingleOrDefault(new Func<IGrouping<int, MicrobiologyTestResult>, bool>(itemScope.MatchesResultGroup));
                        if (group != null)
                        {
                            using (IEnumerator<MicrobiologyTestResult> enumerator2 = group.GetEnumerator())
                            {
                                while (enumerator2.MoveNext())
                                {
                                    ResultLookup lookup = new ResultLookup();
                                    lookup.Result = enumerator2.Current;
                                    // A saved result is matched to the order's existing result by
                                    // Id. Saved results with no counterpart on the order are
                                    // skipped, and no new entries are added.
                                    EditableResult existing = itemScope.Item.Results.SingleOrDefault(new Func<EditableResult, bool>(lookup.MatchesResultId));
                                    if (existing != null)
                                    {
                                        if (existing is MicrobiologyTestResult)
                                        {
                                            MicrobiologyTestResult testResult = (existing as MicrobiologyTestResult);
                                            // Only run, release, status, comment and source fields
                                            // are copied. The existing object is updated in place,
                                            // so grid rows bound to it show the new values after
                                            // EndUpdate.
                                            testResult.ValidRunId = lookup.Result.ValidRunId;
                                            testResult.ValidRun = lookup.Result.ValidRun;
                                            testResult.MarkedForReRun = lookup.Result.MarkedForReRun;
                                            testResult.Comments = lookup.Result.Comments;
                                            testResult.Status = lookup.Result.Status;
                                            testResult.Released = lookup.Result.Released;
                                            testResult.PreliminaryReleased = lookup.Result.PreliminaryReleased;
                                            testResult.ReleasedById = lookup.Result.ReleasedById;
                                            testResult.ReleasedDate = lookup.Result.ReleasedDate;
                                            testResult.PreliminaryReleasedDate = lookup.Result.PreliminaryReleasedDate;
                                            testResult.SourceResult = lookup.Result.SourceResult;
                                            testResult.SourceFlag = lookup.Result.SourceFlag;
                                            testResult.SourceComment = lookup.Result.SourceComment;
                                            testResult.SourceMarkedForReRun = lookup.Result.SourceMarkedForReRun;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The comment editor is emptied once the merge is done, so text from the saved
                // entry does not carry over to the next selection.
                Owner.CommentPanel.CommentsText = string.Empty;
                Owner.ResultData.EndUpdate();
                Owner.OrderData.EndUpdate();
            }

            /// <summary>
            /// Predicate used as the cached OrderFilter. It keeps only orders whose Id appears in
            /// OrderIds.
            /// </summary>
            internal bool IsInOrderIds(PatientOrder order)
            {
                return OrderIds.Contains(order.Id);
            }
        }

        /// <summary>
        /// Holds the order being merged so the three predicates can compare an entry's Id or a
        /// group's Key to it. Status and comments are both read from the entry that carries this
        /// order's Id.
        /// </summary>
        private sealed class OrderItemScope
        {
            public PatientOrder Item;

            internal bool MatchesStatusEntry(OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>> entry)
            {
                return entry.Id == Item.Id;
            }

            internal bool MatchesCommentsEntry(OrderCommentGroup<int, OrderStatus, List<OrderInternalCommentDTO>> entry)
            {
                return entry.Id == Item.Id;
            }

            internal bool MatchesResultGroup(IGrouping<int, MicrobiologyTestResult> group)
            {
                return group.Key == Item.Id;
            }
        }

        /// <summary>
        /// Holds one saved result so the order's existing results can be searched for the same Id.
        /// </summary>
        private sealed class ResultLookup
        {
            public MicrobiologyTestResult Result;

            internal bool MatchesResultId(EditableResult candidate)
            {
                return candidate.Id == Result.Id;
            }
        }

        /// <summary>
        /// Carries one order, one result and their editable DTOs so MapResults can run as a
        /// parameterless action.
        /// </summary>
        private sealed class ResultMappingScope
        {
            public MicrobiologyTestResult Result;

            public OrderResultEditableDTO EditableOrderResult;

            public PatientOrder Order;

            public ResultMicrobiologyAlphaEditableDTO MicroAlphaEditable;

            public AlphaMicrobiologyResultEntry Owner;

            internal bool MatchesOrderId(PatientOrder order)
            {
                return order.Id == Result.OrderId;
            }

            /// <summary>
            /// Maps the editable order DTO onto Order and the alpha DTO onto Result through the
            /// shared mapper. It then enables the comment panel only when the mapped result has a
            /// value, so comments cannot be typed for an empty result.
            /// </summary>
            internal void MapResults()
            {
                PatientOrder mappedOrder = LISMapper.Instance.Mapper.Map(EditableOrderResult, Order);
                LISMapper.Instance.Mapper.Map(MicroAlphaEditable, Result);
                Owner.CommentPanel.Enabled = Result.HasResult;
            }
        }

        /// <summary>
        /// Matches an order to a result group by comparing the order's Id with the group's order-id
        /// key.
        /// </summary>
        private sealed class ResultGroupScope
        {
            public IGrouping<int, MicrobiologyTestResult> Group;

            internal bool MatchesGroupKey(PatientOrder order)
            {
                return order.Id == Group.Key;
            }
        }

        /// <summary>
        /// Wraps a single DTO-to-order mapping as a parameterless action.
        /// </summary>
        private sealed class OrderMappingScope
        {
            public OrderResultEditableDTO EditableOrderResult;

            public PatientOrder Order;

            internal void MapOrder()
            {
                PatientOrder mappedOrder = LISMapper.Instance.Mapper.Map(EditableOrderResult, Order);
            }
        }

        /// <summary>
        /// Finds the editable result DTO whose Id equals the captured alpha DTO's Id.
        /// </summary>
        private sealed class MicroAlphaScope
        {
            public ResultMicrobiologyAlphaEditableDTO MicroAlphaEditable;

            internal bool MatchesMicroAlphaId(ResultEditableDTO candidate)
            {
                return candidate.Id == MicroAlphaEditable.Id;
            }
        }

        private sealed class TestIdScope
        {
            public int? TestIdFilter;

            /// <summary>
            /// A null filter matches nothing. GetValueOrDefault alone would return 0 and match a
            /// TestId of 0, and the HasValue term prevents that. For example, filter 12 and TestId
            /// 12 gives true, while filter null and TestId 0 gives false.
            /// </summary>
            internal bool MatchesTestId(MicrobiologyTestResult result)
            {
                int testId = result.TestId;
                int? filter = TestIdFilter;
                return testId == filter.GetValueOrDefault() & filter.HasValue;
            }
        }

        private sealed class ResultOrderScope
        {
            public MicrobiologyTestResult Result;

            internal bool MatchesResultOrder(PatientOrder order)
            {
                return order.Id == Result.OrderId;
            }
        }

        /// <summary>
        /// Captures comments and the order service so the save can be passed as a single action.
        /// </summary>
        private sealed class CommentContext
        {
            public List<OrderInternalCommentDTO> InternalComments;

            public IOrderServices OrderServices;

            internal void SaveInternalComments()
            {
                OrderServices.AddOrUpdateInternalComments(InternalComments);
            }
        }

        /// <summary>
        /// Captures the alpha results and the microbiology service so their save can be passed as a
        /// single action.
        /// </summary>
        private sealed class AlphaSaveScope
        {
            public IMicrobiologyResultServices MicrobiologyServices;

            public IEnumerable<ResultMicrobiologyAlphaDTO> AlphaResults;

            internal void SaveAlphaResults()
            {
                MicrobiologyServices.Save(AlphaResults);
            }
        }

        /// <summary>
        /// Matches an order to the order that owns the captured result.
        /// </summary>
        private sealed class OrderResultScope
        {
            public EditableResult Result;

            internal bool MatchesOrder(PatientOrder order)
            {
                return order.Id == Result.OrderId;
            }
        }

        private sealed class ResultPersistScope
        {
            public AlphaMicrobiologyResultEntry Owner;

            public List<MicrobiologyTestResult> Results;

            /// <summary>
            /// Runs on the background task started by RefreshStateMachine. It calls the owner's
            /// SaveResults with the list captured before the task started.
            /// </summary>
            internal void PersistResults()
            {
                Owner.SaveResults(Results);
            }
        }

        private sealed class LoadedMarkScope
        {
            public List<OrderResultBase> OrderRefs;

            public AlphaMicrobiologyResultEntry Owner;

            /// <summary>
            /// Sets IsLoaded on each bound order whose Id matches a loaded reference. References
            /// with no bound order are ignored.
            /// </summary>
            internal void MarkEntriesLoaded()
            {
                using (List<OrderResultBase>.Enumerator enumerator = OrderRefs.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        OrderRefScope orderRefScope = new OrderRefScope();
                        orderRefScope.Order = enumerator.Current;
                        PatientOrder order = Owner.orderItems.SingleOrDefault(new Func<PatientOrder, bool>(orderRefScope.MatchesOrderId));
                        if (order != null)
                        {
                            order.IsLoaded = true;
                        }
                    }
                }
            }
        }

        private sealed class OrderRefScope
        {
            public OrderResultBase Order;

            internal bool MatchesOrderId(PatientOrder order)
            {
                return order.Id == Order.Id;
            }
        }

        /// <summary>
        /// Keeps only results whose TestId appears in the captured list.
        /// </summary>
        private sealed class OrderSelectionClosure
        {
            public List<int> TestIds;

            internal bool MatchesTestIds(EditableResult result)
            {
                return TestIds.Contains(result.TestId);
            }
        }

        /// <summary>
        /// Drives the save-and-refresh of selected results. State is -1 while running, 0 while
        /// waiting for the background save, and -2 once finished.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct RefreshStateMachine : IAsyncStateMachine
        {
            public int State;

            public AsyncVoidMethodBuilder Builder;

            public AlphaMicrobiologyResultEntry Owner;

            private TaskAwaiter Awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int currentState = State;
                AlphaMicrobiologyResultEntry entry = Owner;
                try
                {
                    ResultPersistScope scope;
                    string resultText;
                    List<MicrobiologyTestResult>.Enumerator enumerator;
                    TaskAwaiter awaiter;
                    if (currentState != 0)
                    {
                        scope = new ResultPersistScope();
                        scope.Owner = Owner;
                        // Nothing is saved unless the form shows final results. The method
                        // completes immediately in any other mode.
                        if (entry.displayMode != ReviewStatus.Final)
                        {
                            State = -2;
                            Builder.SetResult();
                            return;
                        }
                        // A null selector value becomes an empty string, so every selected result
                        // receives a non-null, trimmed result text.
                        resultText = (entry.pageSelector.EditValue?.ToString().Trim() ?? string.Empty);
                        // The selection is copied into a list here, on the calling thread, so the
                        // background save works on a fixed set even if the grid selection changes.
                        scope.Results = entry.ResultData.GetSelectedRowObjects<MicrobiologyTestResult>().ToList();
                        enumerator = scope.Results.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                MicrobiologyTestResult current = enumerator.Current;
                                current.Result = resultText;
                                current.Comments = entry.CommentPanel.CommentsText.Trim();
                            }
                        }
                        finally
                        {
                            if (currentState < 0)
                            {
                                enumerator.Dispose();
                            }
                        }
                        // The cancellation token only prevents the save from starting. If it is
                        // already cancelled, GetResult throws and the refresh below is skipped.
                        awaiter = Task.Run(new Action(scope.PersistResults), entry.CancelSource.Token).GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            int awaitingState = 0;
                            currentState = awaitingState;
                            State = awaitingState;
                            Awaiter = awaiter;
                            // Execution resumes by calling MoveNext again with State 0, which
                            // takes the else branch and picks up the stored awaiter.
                            Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        awaiter = Awaiter;
                        Awaiter = default(TaskAwaiter);
                        int runningState = -1;
                        currentState = runningState;
                        State = runningState;
                    }
                    // Rethrows any exception raised by SaveResults on the background task. It is
                    // then passed to the builder by the catch block.
                    awaiter.GetResult();
                    // The selection is cleared, then the grid is refreshed and the selection
                    // notification raised, and this happens only after the save has succeeded.
                    entry.ClearResultSelection();
                    entry.ResultData.RefreshRows();
                    entry.ResultData.UpdateSelection(true);
                }
                catch (Exception exception)
                {
                    State = -2;
                    Builder.SetException(exception);
                    return;
                }
                State = -2;
                Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                Builder.SetStateMachine(stateMachine);
            }
        }

        /// <summary>
        /// Drives a factory that constructs a form and completes only after its results have
        /// loaded. The task's result is the form itself.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct LoadResultsAsyncState : IAsyncStateMachine
        {
            public int State;

            public AsyncTaskMethodBuilder<AlphaMicrobiologyResultEntry> Builder;

            public SelectionOptions Context;

            public IEnumerable<int> OrderIds;

            public IEnumerable<int> ExtraIds;

            public IEnumerable<int> OtherIds;

            private AlphaMicrobiologyResultEntry Service;

            private TaskAwaiter Awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int currentState = State;
                AlphaMicrobiologyResultEntry result;
                try
                {
                    TaskAwaiter awaiter;
                    if (currentState != 0)
                    {
                        Service = new AlphaMicrobiologyResultEntry(Context);
                        // Null extra and other id lists are replaced with empty sequences, while
                        // OrderIds is passed as given.
                        awaiter = Service.LoadResultsAsync(OrderIds, ExtraIds ?? Enumerable.Empty<int>(), OtherIds ?? Enumerable.Empty<int>()).GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            int awaitingState = 0;
                            currentState = awaitingState;
                            State = awaitingState;
                            Awaiter = awaiter;
                            Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        awaiter = Awaiter;
                        Awaiter = default(TaskAwaiter);
                        int runningState = -1;
                        currentState = runningState;
                        State = runningState;
                    }
                    awaiter.GetResult();
                    // The form is returned only after LoadResultsAsync has finished without
                    // throwing.
                    result = Service;
                }
                catch (Exception exception)
                {
                    State = -2;
                    // Service is cleared on both exit paths so the finished state no longer holds
                    // a reference to the form.
                    Service = null;
                    Builder.SetException(exception);
                    return;
                }
                State = -2;
                Service = null;
                Builder.SetResult(result);
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                Builder.SetStateMachine(stateMachine);
            }
        }
    }
}
