/*
 * Holds small helper objects that each carry one or two values (ids, a service, the owning form)
 * and expose one method that checks a single predicate or forwards to the form, so those values
 * can be handed to LINQ queries, Task.Run and form callbacks. Two async entry points,
 * ProcessOrderDataAsync and LoadOrdersAsync, are written out as explicit IAsyncStateMachine
 * structs. The first gathers order ids, asks the user about orders whose reflex rules report a
 * mismatch, and runs the rules on a worker thread. The second opens one order in the requisition
 * form, then reloads it behind a splash screen. In both machines State -1 means running, 0 or 1
 * means waiting at an await, and -2 means finished; each disposes the object it created only when
 * it is not suspended.
 */
#pragma warning disable
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace App.Billing
{
    internal partial class ResultEntryForm3 : ScannerForm
    {
        private sealed partial class RatioFormulaLookup
        {
            /// <summary>
            /// Must be assigned before FilterRatioFormulas is called, because every call
            /// dereferences it.
            /// </summary>
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests.RatioFormulaService RatioFormulaService;

            /// <summary>
            /// GetActives runs at once, but the Where is lazy, so the test-id check runs only when
            /// the caller enumerates the result. Example: testIds {3, 7} and active formulas with
            /// TestId 3, 5 and 7 yield the formulas for 3 and 7; an empty testIds yields nothing.
            /// </summary>
            internal IEnumerable<MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas.RatioFormulaDTO> FilterRatioFormulas(IEnumerable<int> testIds)
            {
                // The ids are stored on a context object and the lambda reads them from there, so
                // the filter sees whatever TestIds holds when it is enumerated.
                var context = new ResultEntryForm3.RatioTestIdsContext();
                context.TestIds = testIds;
                return RatioFormulaService.GetActives().Where(formula => context.TestIds.Contains(formula.TestId));
            }
        }
        /// <summary>
        /// Holds a test-id sequence in one public field; it has the same shape as
        /// RatioTestIdsContext.
        /// </summary>
        private sealed class RatioTestIdsCapture
        {
            public IEnumerable<int> TestIds;
            public RatioTestIdsCapture()
            {
            }
        }
        private sealed class RatioTestIdsContext
        {
            public IEnumerable<int> TestIds;
            public RatioTestIdsContext()
            {
            }
        }
        /// <summary>
        /// Predicate over ratio formulas; TestResult must be set before MatchesTestResult is used,
        /// and a formula matches when its TestId equals TestResult.Id.
        /// </summary>
        private sealed class TestResultMatcher
        {
            public MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestResultDTO TestResult;
            public TestResultMatcher()
            {
            }
            internal bool MatchesTestResult(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas.RatioFormulaDTO formula)
            {
                return formula.TestId == TestResult.Id;
            }
        }
        /// <summary>
        /// Carries the inputs for ApplyTestResults: the affected test ids, the owning form, results
        /// grouped by test id, and whether released results are recalculated too.
        /// </summary>
        private sealed class OrderGroupingContext
        {
            public IEnumerable<int> TestIds;
            public ResultEntryForm3 Owner;
            public IEnumerable<IGrouping<int, EditableResult>> GroupedResults;
            public bool ForceRecalculation;
            public OrderGroupingContext()
            {
            }
            /// <summary>
            /// Membership is a linear search over TestIds for each result checked.
            /// </summary>
            internal bool ContainsTestId(EditableResult result)
            {
                return TestIds.Contains(result.TestId);
            }
            /// <summary>
            /// A group whose key has no entry in Owner.TestResults is left untouched; in a matched
            /// group every result is pointed at that TestResultDTO and takes its ResultType.
            /// </summary>
            internal void ApplyTestResults()
            {
                // BeginUpdate and EndUpdate bracket all result changes and the OnTestIdsChanged
                // call, so they reach ResultData as one batch.
                Owner.ResultData.BeginUpdate();
                foreach (var group in GroupedResults)
                {
                    if (Owner.TestResults.TryGetValue(group.Key, out MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestResultDTO testResult))
                    {
                        foreach (var result in group)
                        {
                            result.Test = testResult;
                            result.ResultType = testResult.ResultType;
                            // Results that are not Released are always recalculated; Released ones
                            // only when ForceRecalculation is true. Example: Released with the
                            // flag false is skipped; Released with the flag true runs OnAfterSave.
                            if (result.Status != MIVITIX.Core.Shared.Enums.TestStatus.Released || ForceRecalculation)
                            {
                                result.OnAfterSave();
                            }
                        }
                    }
                }
                // The full TestIds is passed on, including ids whose group had no entry in
                // TestResults.
                Owner.OnTestIdsChanged(TestIds);
                Owner.ResultData.EndUpdate();
            }
        }
        /// <summary>
        /// Carries the order ids into the UI-thread check of TryBuildResults; Result is true when
        /// every order is loaded and editable (ComputeOrderFlags).
        /// </summary>
        private sealed class BuildResultsState
        {
            public ResultEntryForm3 Synchronizer;
            public IEnumerable<int> Ids;
            public bool Result;

            internal void ComputeOrderFlags()
            {
                Result = Synchronizer.ComputeOrderFlags(Ids);
            }
        }

        /// <summary>
        /// Same as BuildResultsState for result ids (ComputeResultFlags).
        /// </summary>
        private sealed class RefreshResultsState
        {
            public ResultEntryForm3 Synchronizer;
            public IEnumerable<int> Ids;
            public bool Result;

            internal void ComputeResultFlags()
            {
                Result = Synchronizer.ComputeResultFlags(Ids);
            }
        }

        /// <summary>
        /// Passes the captured Orders to LoadSortedIds; Release ignores them and only forwards to
        /// the form.
        /// </summary>
        private sealed class OrderSelectionState
        {
            public ResultEntryForm3 Synchronizer;
            public IEnumerable<PatientOrder> Orders;

            internal void LoadSortedIds()
            {
                Synchronizer.LoadSortedIds(Orders);
            }

            internal void Release()
            {
                Synchronizer.Release();
            }
        }

        /// <summary>
        /// Predicate over orders that passes each order and the captured group to the static
        /// MatchesGroupKey.
        /// </summary>
        private sealed class GroupKeyMatcher
        {
            public IGrouping<int, EditableResult> Group;

            internal bool MatchesGroupKey(OrderResultBase order)
            {
                return ResultEntryForm3.MatchesGroupKey(order, Group);
            }
        }

        /// <summary>
        /// Pairs a lookup of orders by the captured ids with a check on the finished find task;
        /// both forward to the form.
        /// </summary>
        private sealed class ContainsIdFilterBuilder
        {
            public ResultEntryForm3 Synchronizer;
            public IEnumerable<int> Ids;

            internal ICollection<PatientOrder> BuildFilteredOrders()
            {
                return Synchronizer.BuildFilteredOrders(Ids);
            }

            internal bool HasMatchingOrders(Task<ICollection<PatientOrder>> findTask)
            {
                return Synchronizer.HasMatchingOrders(findTask);
            }
        }

        private sealed class FillBatchClosure
        {
            public ResultEntryForm3 Synchronizer;
            /// <summary>
            /// An expression tree rather than a compiled delegate, passed unchanged to
            /// GetMatchingOrders.
            /// </summary>
            public System.Linq.Expressions.Expression<Func<PatientOrder, bool>> Filter;

            internal ICollection<PatientOrder> GetMatchingOrders()
            {
                return Synchronizer.GetMatchingOrders(Filter);
            }

            internal bool HasMatchingOrders(Task<ICollection<PatientOrder>> findTask)
            {
                return Synchronizer.HasMatchingOrders(findTask);
            }
        }

        /// <summary>
        /// Matches the order a result belongs to.
        /// </summary>
        protected sealed class ResultOrderMatcher
        {
            public EditableResult Result;

            internal bool MatchesOrder(PatientOrder order)
            {
                return order.Id == Result.OrderId;
            }
        }

        /// <summary>
        /// Wraps ApplyResults for the captured orders in a parameterless method that can be passed
        /// where an Action is expected.
        /// </summary>
        private sealed class OrderResultApplier
        {
            public IEnumerable<OrderResultBase> Orders;
            public ResultEntryForm3 Synchronizer;

            internal void ApplyResults()
            {
                Synchronizer.ApplyResults(Orders);
            }
        }

        /// <summary>
        /// Predicate that matches an order whose Id equals TargetId.
        /// </summary>
        private sealed class IdMatcher
        {
            public int TargetId;
            public IdMatcher()
            {
            }
            internal bool MatchesId(PatientOrder order)
            {
                return order.Id == TargetId;
            }
        }
        /// <summary>
        /// Bundles the rule service and the id list so RunReflexiveRules can run on a worker thread
        /// as a parameterless Action; MismatchedIds must be complete before that task starts,
        /// because the worker reads it.
        /// </summary>
        private sealed class ReflexRuleApplier
        {
            public MIVITIX.Core.BusinessLogic.Services.Rules.ReflexRules.ReflexRuleService ReflexRuleService;
            public List<int> MismatchedIds;
            public ReflexRuleApplier()
            {
            }
            internal void RunReflexiveRules()
            {
                ReflexRuleService.ApplyReflexiveRules(MismatchedIds);
            }
        }
        /// <summary>
        /// Predicate used with SingleOrDefault to find the order for one id.
        /// </summary>
        private sealed class SingleIdMatcher
        {
            public int TargetId;
            public SingleIdMatcher()
            {
            }
            internal bool MatchesTargetId(PatientOrder order)
            {
                return order.Id == TargetId;
            }
        }
        private sealed class LockedUserNameAssigner
        {
            public Dictionary<int, string> LockedUserNames;
            public LockedUserNameAssigner()
            {
            }
            /// <summary>
            /// Results whose id is missing from LockedUserNames get an empty string. Example: with
            /// {5: "a"}, result 5 gets "a" and result 6 gets "".
            /// </summary>
            internal void AssignLockedUserName(EditableResult result)
            {
                result.LockedUserName = LockedUserNames.ContainsKey(result.Id) ? LockedUserNames[result.Id] : string.Empty;
            }
        }
        private sealed class ConcurrenceAreaSaver
        {
            public ResultEntryForm3 Owner;
            public IEnumerable<int> TestIds;
            public ConcurrenceAreaSaver()
            {
            }
            /// <summary>
            /// Releases the M2MOrderTest locks for the captured TestIds in the form's
            /// ConcurrenceArea through its changeSet.
            /// </summary>
            internal void SaveConcurrenceArea()
            {
                Owner.changeSet.ReleaseLocks<M2MOrderTest>(TestIds, Owner.ConcurrenceArea);
            }
        }
        private sealed class ItemContext
        {
            public ResultEntryForm3 Owner;
            public IReadOnlyCollection<EditableResult> Results;
            public ItemContext()
            {
            }
            internal void SaveResults()
            {
                // Releases the same kind of locks, with each id projected from Results by
                // DelegateCache.Instance.ItemIdOfPair; the delegate is created once and kept in
                // DelegateCache.ItemTestIdSort for reuse.
                Owner.changeSet.ReleaseLocks<M2MOrderTest>(Results.Select(DelegateCache.ItemTestIdSort ?? (DelegateCache.ItemTestIdSort = new Func<EditableResult, int>(DelegateCache.Instance.ItemIdOfPair))), Owner.ConcurrenceArea);
            }
        }
        /// <summary>
        /// Applies the reflex rules to the given orders; runs ProcessOrderDataStateMachine, which
        /// asks before applying the rules of an order whose rules do not match.
        /// </summary>
        protected Task ProcessOrderDataAsync(IReadOnlyCollection<PatientOrder> orders)
        {
            // State -1 marks a fresh start; Start runs MoveNext on the calling thread until the
            // first await that has not completed.
            var stateMachine = new ProcessOrderDataStateMachine
            {
                builder = AsyncTaskMethodBuilder.Create(),
                Owner = this,
                RuleEntities = orders,
                State = -1
            };
            stateMachine.builder.Start(ref stateMachine);
            // This task completes when the machine calls SetResult or SetException.
            return stateMachine.builder.Task;
        }

        private struct ProcessOrderDataStateMachine : IAsyncStateMachine
        {
            public int State;
            public AsyncTaskMethodBuilder builder;
            public IReadOnlyCollection<PatientOrder> RuleEntities;
            public ResultEntryForm3 Owner;
            /// <summary>
            /// Kept in fields because they must outlive a suspension; locals are lost when MoveNext
            /// returns.
            /// </summary>
            ResultEntryForm3.ReflexRuleApplier ruleApplier;
            TaskAwaiter awaiter;
            void IAsyncStateMachine.MoveNext()
            {
                // Read only on the first pass; the resume branch never uses it, so its default on
                // resume does no harm.
                List<int> orderIds = default(List<int>);
                int currentState = this.State;
                ResultEntryForm3 owner = this.Owner;
                try
                {
                    // Setup runs only on the first entry; on resume from state 0 the applier and
                    // service already exist.
                    if (currentState != 0)
                    {
                        ruleApplier = new ResultEntryForm3.ReflexRuleApplier();
                        orderIds = RuleEntities.Select(ResultEntryForm3.DelegateCache.OrderIdKey ?? (ResultEntryForm3.DelegateCache.OrderIdKey = new Func<PatientOrder, int>(ResultEntryForm3.DelegateCache.Instance.ResultIdOfRow))).ToList<int>();
                        ruleApplier.ReflexRuleService = owner.ProviderService.Create<MIVITIX.Core.BusinessLogic.Services.Rules.ReflexRules.ReflexRuleService>();
                    }
                    try
                    {
                        TaskAwaiter taskAwaiter;
                        if (currentState != 0)
                        {
                            // HasMismatchRules returns the ids with a mismatch, and MismatchedIds
                            // starts as the other ids, then gains each mismatched id the user
                            // confirms. Example: orderIds {1, 2, 3} and mismatches {2} start the
                            // list as {1, 3}; OK on order 2 gives {1, 3, 2}, Cancel leaves {1, 3}.
                            var mismatchedIds = ruleApplier.ReflexRuleService.HasMismatchRules(orderIds).ToList<int>();
                            ruleApplier.MismatchedIds = orderIds.Except(mismatchedIds).ToList<int>();
                            var enumerator = mismatchedIds.GetEnumerator();
                            try
                            {
                                while (enumerator.MoveNext())
                                {
                                    var matcher = new SingleIdMatcher();
                                    matcher.TargetId = enumerator.Current;
                                    // SingleOrDefault throws if two entities share the id; if none
                                    // has it, the id is added without asking.
                                    var order = RuleEntities.SingleOrDefault(matcher.MatchesTargetId);
                                    // The dialog runs before the first await, so it runs on the
                                    // thread that called ProcessOrderDataAsync, with the form as
                                    // owner.
                                    if (order != null && MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.MismatchReflexRuleMsg, order.Code), ReviewStage.Approved, MessageBoxButtons.OKCancel, "", owner, Array.Empty<object>()) == DialogResult.Cancel)
                                    {
                                        continue;
                                    }

                                    ruleApplier.MismatchedIds.Add(matcher.TargetId);
                                }
                            }
                            finally
                            {
                                // On the first pass currentState is still -1 here, so the enumerator is
                                // disposed once the loop ends.
                                if (currentState < 0)
                                {
                                    enumerator.Dispose();
                                }
                            }

                            // When no id remains, no task is started and the finally disposes the
                            // service at once.
                            if (ruleApplier.MismatchedIds.Any<int>())
                            {
                                // The rules run on the thread pool only after the dialog loop
                                // ends, so the list is no longer changed while the worker reads
                                // it.
                                taskAwaiter = Task.Run(new Action(ruleApplier.RunReflexiveRules)).GetAwaiter();
                                if (!taskAwaiter.IsCompleted)
                                {
                                    // Records state 0 and the awaiter, then registers MoveNext as
                                    // the continuation and returns to the caller.
                                    int awaitingState = 0;
                                    currentState = awaitingState;
                                    this.State = awaitingState;
                                    this.awaiter = taskAwaiter;
                                    this.builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                                    return;
                                }
                                // The task finished right away; GetResult rethrows any exception
                                // from the rules.
                                taskAwaiter.GetResult();
                            }
                        }
                        else
                        {
                            // Resume path: take back the saved awaiter, clear the field, mark the
                            // machine running, and let GetResult rethrow any failure.
                            taskAwaiter = this.awaiter;
                            this.awaiter = default(TaskAwaiter);
                            int runningState = -1;
                            currentState = runningState;
                            this.State = runningState;
                            taskAwaiter.GetResult();
                        }
                    }
                    finally
                    {
                        // The service is disposed only when the state machine is not suspended. A
                        // pending await leaves currentState at 0, so the service stays alive until the task
                        // resumes and finishes.
                        if (currentState < 0 && ruleApplier.ReflexRuleService != null)
                        {
                            ruleApplier.ReflexRuleService.Dispose();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any exception, including one from the rules task, faults the returned task,
                    // and the machine is marked finished.
                    this.State = -2;
                    ruleApplier = null;
                    this.builder.SetException(exception);
                    return;
                }
                // Normal end: mark finished, drop the applier and complete the task.
                this.State = -2;
                ruleApplier = null;
                this.builder.SetResult();
            }
            /// <summary>
            /// Forwards to the builder, which needs it when the struct machine is moved to the
            /// heap.
            /// </summary>
            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.builder.SetStateMachine(stateMachine);
            }
        }
        /// <summary>
        /// Opens the order in the requisition editor and reloads it afterwards; runs
        /// OrderEditRunner.
        /// </summary>
        protected Task LoadOrdersAsync(int orderId)
        {
            // Starts OrderEditRunner at state -1, and it runs synchronously until it first waits
            // on the requisition form.
            var stateMachine = new OrderEditRunner
            {
                builder = AsyncTaskMethodBuilder.Create(),
                Owner = this,
                OrderId = orderId,
                State = -1
            };
            stateMachine.builder.Start(ref stateMachine);
            return stateMachine.builder.Task;
        }

        /// <summary>
        /// State 0 waits for ShowOrder, state 1 waits for the reload by ProcessIdsAsync.
        /// </summary>
        private struct OrderEditRunner : IAsyncStateMachine
        {
            public int State;
            public AsyncTaskMethodBuilder builder;
            public ResultEntryForm3 Owner;
            public int OrderId;
            OrderRequisitionForm2 requisitionForm;
            TaskAwaiter awaiter;
            void IAsyncStateMachine.MoveNext()
            {
                int currentState = this.State;
                ResultEntryForm3 owner = this.Owner;
                try
                {
                    // The unsigned cast turns -1 into a large value, so setup runs only on the
                    // first entry and is skipped on resume from 0 or 1.
                    if ((uint)currentState > 1u)
                    {
                        // The splash covers the engine reset and the form's construction, and
                        // closes before the form is shown.
                        SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        owner.OrderData.ResetEngine();
                        requisitionForm = new OrderRequisitionForm2();
                    }

                    try
                    {
                        TaskAwaiter taskAwaiter;
                        if (currentState != 1)
                        {
                            if (currentState != 0)
                            {
                                SplashHelper.CloseSplash(true);
                                // The owner is passed as parent; the awaited task finishes when
                                // ShowOrder completes.
                                taskAwaiter = requisitionForm.ShowOrder(owner, OrderEditSource.Default, OrderId, true).GetAwaiter();
                                if (!taskAwaiter.IsCompleted)
                                {
                                    int awaitingState = 0;
                                    currentState = awaitingState;
                                    this.State = awaitingState;
                                    this.awaiter = taskAwaiter;
                                    this.builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                                    return;
                                }
                            }
                            else
                            {
                                // Resume from state 0: restore the awaiter and mark running;
                                // GetResult below rethrows any failure of ShowOrder.
                                taskAwaiter = this.awaiter;
                                this.awaiter = default(TaskAwaiter);
                                int runningState = -1;
                                currentState = runningState;
                                this.State = runningState;
                            }

                            taskAwaiter.GetResult();
                            // A second splash covers the reload of this one order, passed as a
                            // one-element array to ProcessIdsAsync.
                            SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                            taskAwaiter = owner.ProcessIdsAsync(new int[]
                            {
                                this.OrderId
                            }).GetAwaiter();
                            if (!taskAwaiter.IsCompleted)
                            {
                                // Suspends at the reload; on resume the machine goes straight to
                                // the state-1 branch.
                                int awaitingReloadState = 1;
                                currentState = awaitingReloadState;
                                this.State = awaitingReloadState;
                                this.awaiter = taskAwaiter;
                                this.builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                                return;
                            }
                        }
                        else
                        {
                            // Resume from state 1: take back the reload awaiter and mark running.
                            taskAwaiter = this.awaiter;
                            this.awaiter = default(TaskAwaiter);
                            int runningState = -1;
                            currentState = runningState;
                            this.State = runningState;
                        }

                        // The splash is closed whether or not the reload throws; any exception
                        // goes to the builder.
                        try
                        {
                            taskAwaiter.GetResult();
                        }
                        finally
                        {
                            SplashHelper.CloseSplash(true);
                        }
                    }
                    finally
                    {
                        // The requisition form is disposed only after the machine ends or fails,
                        // never while it waits at either await.
                        if (currentState < 0 && requisitionForm != null)
                        {
                            requisitionForm.Dispose();
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Failures from setup, ShowOrder or the reload fault the returned task.
                    this.State = -2;
                    requisitionForm = null;
                    this.builder.SetException(exception);
                    return;
                }
                // Normal end after the reload has finished and its splash has closed.
                this.State = -2;
                requisitionForm = null;
                this.builder.SetResult();
            }
            /// <summary>
            /// Forwards to the builder so it can track the boxed machine.
            /// </summary>
            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.builder.SetStateMachine(stateMachine);
            }
        }
    }
}
#pragma warning restore
