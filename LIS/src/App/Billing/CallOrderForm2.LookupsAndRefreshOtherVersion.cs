/*
 * Supplies the client and unit lookups for the call order form, and runs two fire-and-forget
 * operations behind a splash screen that locks the parent form. Each filter method applies a
 * predicate stored on the form, then turns every matching entity into a small row holding Id,
 * Code, Name and Active. Each configure method gives a binder a selector delegate, shows Name,
 * returns Id and adds three columns. Each state machine keeps the form in Owner, waits at most
 * once on a presenter task, and resumes in the same MoveNext with State set to 0.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace App.Billing
{
    internal partial class CallOrderForm2 : ScannerForm
    {
        private sealed partial class ClientQueryClosure
        {
            /// <summary>
            /// Filtering and projection both stay on IQueryable, so a query provider can translate
            /// them rather than loading whole Client entities.
            /// </summary>
            internal IQueryable<NamedCodeDto> FilterClients(IQueryable<Client> clients)
            {
                return clients
                    .Where(Owner.clientFilter)
                    .Select(client => new NamedCodeDto
                    {
                        Id = client.Id,
                        Code = client.Code,
                        Name = client.Name,
                        Active = client.Active
                    });
            }

            /// <summary>
            /// The picker shows Name and returns Id as its value, with columns Code, Name and
            /// StatusLabel in that order. The first call builds the status column's text callback
            /// from the shared instance and stores it in a static field, so later calls reuse the
            /// same delegate.
            /// </summary>
            internal void ConfigureClientLookup(LookUpGridBinder<Client, NamedCodeDto> binder)
            {
                binder.LoadData(ClientNameSelector, null, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ExpressionHelper.GetExpressionPath<NamedCodeDto, string>(lookupItem => lookupItem.Name))
                    .WithValueMember(ExpressionHelper.GetExpressionPath<NamedCodeDto, int>(lookupItem => lookupItem.Id))
                    .AddCustomColumn(lookupItem => lookupItem.Code, null, null, null, null)
                    .AddCustomColumn(lookupItem => lookupItem.Name, null, null, null, null)
                    .AddCustomColumn(lookupItem => lookupItem.StatusLabel, CallOrderGridCallbacks.OrderRowTextHandler ?? (CallOrderGridCallbacks.OrderRowTextHandler = CallOrderGridCallbacks.Instance.ApplyClientNameColumn), null, null, null);
            }
        }

        /// <summary>
        /// Both fields must be set before either method runs, because neither method checks them
        /// for null.
        /// </summary>
        private sealed class UnitFilterClosure
        {
            public CallOrderForm2 Owner;
            public Func<IQueryable<Unit>, IQueryable<CodeItem>> UnitNameSelector;

            /// <summary>
            /// Same pattern as the client filter: the form's unitFilter narrows the units, and each
            /// remaining unit becomes a CodeItem with its Id, Code, Name and Active copied.
            /// </summary>
            internal IQueryable<CodeItem> FilterUnits(IQueryable<Unit> units)
            {
                return units
                    .Where(Owner.unitFilter)
                    .Select(unit => new CodeItem
                    {
                        Id = unit.Id,
                        Code = unit.Code,
                        Name = unit.Name,
                        Active = unit.Active
                    });
            }

            /// <summary>
            /// Mirrors the client lookup setup and keeps the same column order, caching its own
            /// status-column callback in PriorityTextHandler on first use.
            /// </summary>
            internal void ConfigureUnitLookup(LookUpGridBinder<Unit, CodeItem> binder)
            {
                binder.LoadData(UnitNameSelector, null, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ExpressionHelper.GetExpressionPath<CodeItem, string>(lookupItem => lookupItem.Name))
                    .WithValueMember(ExpressionHelper.GetExpressionPath<CodeItem, int>(lookupItem => lookupItem.Id))
                    .AddCustomColumn(lookupItem => lookupItem.Code, null, null, null, null)
                    .AddCustomColumn(lookupItem => lookupItem.Name, null, null, null, null)
                    .AddCustomColumn(lookupItem => lookupItem.StatusLabel, CallOrderGridCallbacks.PriorityTextHandler ?? (CallOrderGridCallbacks.PriorityTextHandler = CallOrderGridCallbacks.Instance.ApplyStaffNameColumn), null, null, null);
            }
        }

        /// <summary>
        /// Runs the presenter's refresh under a splash screen. Because it uses an async void
        /// builder, no caller can await it, and success or failure is reported only through
        /// Builder.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        private struct RefreshStateMachine : IAsyncStateMachine
        {
            /// <summary>
            /// -1 while running, 0 while waiting on the task, -2 once finished; any value other
            /// than 0 starts the work from the top.
            /// </summary>
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public CallOrderForm2 Owner;
            /// <summary>
            /// Keeps the pending awaiter between the call that suspends and the call that resumes,
            /// so the second MoveNext can read the task's result.
            /// </summary>
            private TaskAwaiter awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = this.State;
                CallOrderForm2 owner = this.Owner;
                try
                {
                    TaskAwaiter taskAwaiter;
                    if (state != 0)
                    {
                        SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        // The splash is shown before the refresh starts and closed after it
                        // succeeds. If RefreshAsync throws, the splash is closed before the
                        // exception reaches the builder.
                        taskAwaiter = owner.presenter.RefreshAsync().GetAwaiter();
                        // A task that is already done falls straight through to GetResult without
                        // suspending. Otherwise State becomes 0, and passing this by ref lets the
                        // builder box the struct so the saved awaiter survives the return.
                        if (!taskAwaiter.IsCompleted)
                        {
                            this.State = 0;
                            this.awaiter = taskAwaiter;
                            this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, RefreshStateMachine>(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = this.awaiter;
                        // Clearing the field drops the reference to the finished task; State -1
                        // marks the machine as running again.
                        this.awaiter = default(TaskAwaiter);
                        this.State = -1;
                    }

                    // Rethrows any failure from RefreshAsync, which sends control to the catch.
                    taskAwaiter.GetResult();
                    SplashHelper.CloseSplash(true);
                }
                catch (Exception exception)
                {
                    SplashHelper.CloseSplash(true);
                    this.State = -2;
                    // An async void builder has no awaiting caller, so the exception is raised on
                    // the synchronization context captured at the start, or on the thread pool if
                    // none was captured.
                    this.Builder.SetException(exception);
                    return;
                }

                this.State = -2;
                this.Builder.SetResult();
            }

            [global::System.Diagnostics.DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.Builder.SetStateMachine(stateMachine);
            }
        }

        /// <summary>
        /// Sends the form's current call order row ids to the presenter for processing, then
        /// empties the result grid and disables the action buttons.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        private struct ProcessSelectedStateMachine : IAsyncStateMachine
        {
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public CallOrderForm2 Owner;
            private TaskAwaiter awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = this.State;
                CallOrderForm2 owner = this.Owner;
                try
                {
                    IEnumerable<int> selectedIds;
                    TaskAwaiter taskAwaiter;
                    if (state != 0)
                    {
                        selectedIds = owner.callOrderStore.GetRowIds();
                        // With no rows the operation ends at once as a success, with no splash and
                        // no presenter call.
                        if (!selectedIds.Any())
                        {
                            this.State = -2;
                            this.Builder.SetResult();
                            return;
                        }

                        SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        // The splash is already showing here, so a synchronous throw from
                        // ProcessOrdersAsync still reaches the catch, which closes it.
                        taskAwaiter = owner.presenter.ProcessOrdersAsync(selectedIds).GetAwaiter();
                        if (!taskAwaiter.IsCompleted)
                        {
                            this.State = 0;
                            this.awaiter = taskAwaiter;
                            this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, ProcessSelectedStateMachine>(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = this.awaiter;
                        this.awaiter = default(TaskAwaiter);
                        this.State = -1;
                    }

                    taskAwaiter.GetResult();
                    // Runs only after GetResult returns. If processing throws, the grid keeps its
                    // rows, the buttons stay enabled, and the splash is closed in the catch.
                    owner.resultGrid.Clear();
                    owner.DisableActionButtons();
                    SplashHelper.CloseSplash(true);
                }
                catch (Exception exception)
                {
                    SplashHelper.CloseSplash(true);
                    this.State = -2;
                    this.Builder.SetException(exception);
                    return;
                }

                // Reached only when processing and the grid clean-up both succeeded.
                this.State = -2;
                this.Builder.SetResult();
            }

            [global::System.Diagnostics.DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.Builder.SetStateMachine(stateMachine);
            }
        }
    }
}
