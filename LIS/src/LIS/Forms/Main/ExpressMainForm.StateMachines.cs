/*
 * Runs several async void operations of the main form as explicit state machines, each driven by
 * an AsyncVoidMethodBuilder. One sets role-based menu visibility, one runs login and laboratory
 * setup, and the other five show a splash, build a form asynchronously and open it modeless. Each
 * MoveNext follows the same layout: State is 0 while suspended at its single await, -1 while
 * running after resumption, and -2 once finished. The awaiter field carries the pending task
 * across that suspension. Work after the await touches form controls, so it relies on the
 * TaskAwaiter continuation returning to the captured UI synchronization context.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using App.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.ExpressBasicForm;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        private partial struct SaveStateMachine : IAsyncStateMachine
        {
            /// <summary>
            /// Called once to start and again after CreateAsync completes, if it did not finish
            /// synchronously. The splash is shown only on the first pass, because state 0 means
            /// this call is a resumption.
            /// </summary>
            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                ExpressMainForm form = Form;
                try
                {
                    TaskAwaiter<ToxicologyResultHistoryForm> taskAwaiter;
                    if (state != 0)
                    {
                        // Unlike the other form-opening machines, this splash call passes a second
                        // resource string in addition to the caption.
                        SplashHelper.ShowSplashForm(form, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110614), false, false, ParentFormState.Locked);
                        taskAwaiter = ToxicologyResultHistoryForm.CreateAsync().GetAwaiter();
                        // If the task has already finished, execution falls straight through to
                        // GetResult without suspending, so the splash opens and closes within one
                        // call.
                        if (!taskAwaiter.IsCompleted)
                        {
                            // Recording state 0 before handing off routes the next MoveNext into
                            // the resume branch. The awaiter is stored in a field because the
                            // local copy is lost when this method returns.
                            state = (State = 0);
                            awaiter = taskAwaiter;
                            // The builder calls MoveNext when the task completes. TaskAwaiter
                            // resumes on the captured synchronization context, which is the
                            // WinForms UI thread, so the later control calls are made there.
                            Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = awaiter;
                        // Clearing the field drops the struct's reference to the completed task.
                        awaiter = default(TaskAwaiter<ToxicologyResultHistoryForm>);
                        state = (State = -1);
                    }
                    // GetResult rethrows any exception from CreateAsync, and the catch below
                    // handles it.
                    ToxicologyResultHistoryForm result = taskAwaiter.GetResult();
                    // The splash is closed before the form is shown. The catch also closes it, so
                    // a failed creation does not leave the splash open.
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowModeless(result, form, true, true);
                }
                catch (Exception e)
                {
                    // State -2 marks the machine as finished on both the failure path and the
                    // success path.
                    State = -2;
                    SplashHelper.CloseSplash(true);
                    // With an async void builder, the exception does not go back to a caller; it
                    // is raised on the captured synchronization context.
                    Builder.SetException(e);
                    return;
                }
                State = -2;
                Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                // The builder passes in the boxed copy of this struct. Forwarding it keeps the
                // builder bound to the instance that receives the later MoveNext calls.
                Builder.SetStateMachine(stateMachine);
            }
        }

        /// <summary>
        /// Applies role-based visibility to eight menu items. It then checks on the thread pool
        /// whether mass review is released and shows or hides menuItem23 to match.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct BarVisibilityStateMachine : IAsyncStateMachine
        {
            public int State;

            public AsyncVoidMethodBuilder Builder;

            /// <summary>
            /// The user whose Role decides the visibility of the eight role-gated items; it is read
            /// only on the first pass.
            /// </summary>
            public User User;

            public ExpressMainForm Form;

            private TaskAwaiter<bool> awaiter;

            /// <summary>
            /// Same single-await pattern: the role-gated items are set on the first pass, and
            /// menuItem23 is set once the check's result is available.
            /// </summary>
            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                ExpressMainForm expressMainForm = Form;
                try
                {
                    TaskAwaiter<bool> taskAwaiter;
                    if (state != 0)
                    {
                        // Administrators get Always and every other role gets Never. The same
                        // value is applied to all eight items below, so they always appear or
                        // disappear together.
                        BarItemVisibility barItemVisibility = User.Role == UserRole.Administrator ? BarItemVisibility.Always : BarItemVisibility.Never;
                        expressMainForm.menuItem179.Visibility = barItemVisibility;
                        expressMainForm.menuItem174.Visibility = barItemVisibility;
                        expressMainForm.menuItem188.Visibility = barItemVisibility;
                        expressMainForm.menuItem189.Visibility = barItemVisibility;
                        expressMainForm.menuItem173.Visibility = barItemVisibility;
                        expressMainForm.menuItem187.Visibility = barItemVisibility;
                        expressMainForm.menuItem186.Visibility = barItemVisibility;
                        expressMainForm.menuItem204.Visibility = barItemVisibility;
                        // The delegate is created on first use and stored in DelegateCache, so
                        // later runs reuse it. Task.Run moves the check onto the thread pool,
                        // which leaves the UI thread free while it runs.
                        taskAwaiter = Task.Run(DelegateCache.MassReviewReleaseSelector ?? (DelegateCache.MassReviewReleaseSelector = new Func<bool>(DelegateCache.Instance.IsMassReviewReleased))).GetAwaiter();
                        if (!taskAwaiter.IsCompleted)
                        {
                            state = (State = 0);
                            awaiter = taskAwaiter;
                            Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = awaiter;
                        awaiter = default(TaskAwaiter<bool>);
                        state = (State = -1);
                    }
                    BarItemVisibility menuItem23Visibility;
                    // menuItem23 does not depend on the role. For example, a non-administrator has
                    // the eight items above hidden but still sees this one when the check returns
                    // true.
                    if (taskAwaiter.GetResult())
                    {
                        menuItem23Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        menuItem23Visibility = BarItemVisibility.Never;
                    }
                    // Assigned after the await, on the resumed UI context, because it changes a
                    // form control.
                    expressMainForm.menuItem23.Visibility = menuItem23Visibility;
                }
                catch (Exception e)
                {
                    State = -2;
                    Builder.SetException(e);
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
        /// Shows the login dialog and exits the application if no user signed in. Otherwise it
        /// prepares the main form for that user, loads the laboratory header in the background, and
        /// then subscribes to session events.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct LaboratoryLoadStateMachine : IAsyncStateMachine
        {
            public int State;

            public AsyncVoidMethodBuilder Builder;

            public ExpressMainForm Form;

            /// <summary>
            /// Held in a field rather than a local, so it survives the suspension and the finally
            /// block can dispose it after resuming.
            /// </summary>
            private LoginForm loginForm;

            private TaskAwaiter<string> awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                // num mirrors State locally; the finally block reads it to tell a suspension apart
                // from a completion.
                int num = State;
                ExpressMainForm expressMainForm = Form;
                try
                {
                    if (num != 0)
                    {
                        // Created only on the first pass; on resumption, the instance stored
                        // before suspending is reused.
                        loginForm = new LoginForm();
                    }
                    try
                    {
                        // Stays true on the resume path. It becomes false only when login produced
                        // no user, which skips GetResult on the default awaiter.
                        bool loggedIn = true;
                        TaskAwaiter<string> taskAwaiter = default(TaskAwaiter<string>);
                        if (num != 0)
                        {
                            WinFormsHelpers.ShowDialogTracked(loginForm, expressMainForm);
                            // A null CurrentUser after the dialog closes means no one signed in.
                            // In that case the application is asked to exit and the rest of setup
                            // is skipped.
                            if (UserAuthenticator.Instance.CurrentUser == null)
                            {
                                Application.Exit();
                                loggedIn = false;
                            }
                            else
                            {
                                expressMainForm.OpenAsync(UserAuthenticator.Instance.CurrentUser);
                                expressMainForm.mainBar.Visible = true;
                                expressMainForm.SetDockVisibility(false);
                                expressMainForm.menuGroup28.Caption = UserAuthenticator.Instance.CurrentUser.DisplayName;
                                SessionLockManager.Instance.ResetActivityTimer();
                                SessionLockManager.Instance.StartLockCheckTimer();
                                SessionLockManager.Instance.StopInactivityTimer();
                                // The SQL provider must be registered before the header is read.
                                // If it is absent, the InvalidOperationException reaches the outer
                                // catch and is passed on to the builder.
                                if (GlobalConfiguration.Current.Services.Get<ISqlProviderService>() == null)
                                {
                                    throw new InvalidOperationException(string.Format(ResourceStrings.GetString2(391158), typeof(ISqlProviderService)));
                                }
                                // Uses the same lazy delegate caching as the menu check, and the
                                // header query runs on the thread pool.
                                taskAwaiter = Task.Run(DelegateCache.LaboratoryHeaderSelector ?? (DelegateCache.LaboratoryHeaderSelector = new Func<string>(DelegateCache.Instance.GetLaboratoryHeader))).GetAwaiter();
                                if (!taskAwaiter.IsCompleted)
                                {
                                    num = (State = 0);
                                    awaiter = taskAwaiter;
                                    Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            taskAwaiter = awaiter;
                            awaiter = default(TaskAwaiter<string>);
                            num = (State = -1);
                        }
                        // After resumption loggedIn is still true, so the header is read from the
                        // awaiter restored above.
                        if (loggedIn)
                        {
                            string result = taskAwaiter.GetResult();
                            expressMainForm.LaboratoryName = result;
                            // Session events are subscribed only after the laboratory name is set,
                            // and only for a signed-in user.
                            expressMainForm.SubscribeSessionEvents();
                            expressMainForm.Refresh();
                        }
                    }
                    finally
                    {
                        // num is 0 only when the method is returning to wait for the header, so
                        // the login form is kept alive then. On any pass where num is negative,
                        // such as -1 after resuming, the form is disposed, including when an
                        // exception escapes.
                        if (num < 0 && loginForm != null)
                        {
                            loginForm.Dispose();
                        }
                    }
                }
                catch (Exception e)
                {
                    State = -2;
                    // The reference is dropped once the machine is finished, so the disposed form
                    // is no longer held.
                    loginForm = null;
                    Builder.SetException(e);
                    return;
                }
                State = -2;
                loginForm = null;
                Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                Builder.SetStateMachine(stateMachine);
            }
        }

        /// <summary>
        /// Shows a splash with only a caption, builds BillingPerformanceForm asynchronously and
        /// opens it modeless. The splash is closed on both success and failure.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct ModuleSplashStateMachine : IAsyncStateMachine
        {
            public int State;

            public AsyncVoidMethodBuilder Builder;

            public ExpressMainForm Form;

            private TaskAwaiter<BillingPerformanceForm> awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                ExpressMainForm expressMainForm = Form;
                try
                {
                    TaskAwaiter<BillingPerformanceForm> taskAwaiter;
                    if (state != 0)
                    {
                        SplashHelper.ShowSplashForm(expressMainForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        taskAwaiter = BillingPerformanceForm.CreateAsync().GetAwaiter();
                        if (!taskAwaiter.IsCompleted)
                        {
                            state = (State = 0);
                            awaiter = taskAwaiter;
                            Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = awaiter;
                        awaiter = default(TaskAwaiter<BillingPerformanceForm>);
                        state = (State = -1);
                    }
                    BillingPerformanceForm result = taskAwaiter.GetResult();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowModeless(result, expressMainForm, true, true);
                }
                catch (Exception e)
                {
                    State = -2;
                    SplashHelper.CloseSplash(true);
                    Builder.SetException(e);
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
        /// Same flow for ChatAgentSettingsForm: a caption-only splash, asynchronous creation, and
        /// then a modeless window.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct OpenEntryFormState : IAsyncStateMachine
        {
            public int State;

            public AsyncVoidMethodBuilder Builder;

            public ExpressMainForm Form;

            private TaskAwaiter<ChatAgentSettingsForm> awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                ExpressMainForm expressMainForm = Form;
                try
                {
                    TaskAwaiter<ChatAgentSettingsForm> taskAwaiter;
                    if (state != 0)
                    {
                        SplashHelper.ShowSplashForm(expressMainForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        taskAwaiter = ChatAgentSettingsForm.CreateAsync().GetAwaiter();
                        if (!taskAwaiter.IsCompleted)
                        {
                            state = (State = 0);
                            awaiter = taskAwaiter;
                            Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = awaiter;
                        awaiter = default(TaskAwaiter<ChatAgentSettingsForm>);
                        state = (State = -1);
                    }
                    ChatAgentSettingsForm result = taskAwaiter.GetResult();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowModeless(result, expressMainForm, true, true);
                }
                catch (Exception e)
                {
                    State = -2;
                    Builder.SetException(e);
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
        /// Same flow for SalesCommissionReportForm2, closing the splash on both success and
        /// failure.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct OpenArchiveFormState : IAsyncStateMachine
        {
            public int State;

            public AsyncVoidMethodBuilder Builder;

            public ExpressMainForm Form;

            private TaskAwaiter<SalesCommissionReportForm2> awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                ExpressMainForm expressMainForm = Form;
                try
                {
                    TaskAwaiter<SalesCommissionReportForm2> taskAwaiter;
                    if (state != 0)
                    {
                        SplashHelper.ShowSplashForm(expressMainForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        taskAwaiter = SalesCommissionReportForm2.CreateAsync().GetAwaiter();
                        if (!taskAwaiter.IsCompleted)
                        {
                            state = (State = 0);
                            awaiter = taskAwaiter;
                            Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = awaiter;
                        awaiter = default(TaskAwaiter<SalesCommissionReportForm2>);
                        state = (State = -1);
                    }
                    SalesCommissionReportForm2 result = taskAwaiter.GetResult();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowModeless(result, expressMainForm, true, true);
                }
                catch (Exception e)
                {
                    State = -2;
                    SplashHelper.CloseSplash(true);
                    Builder.SetException(e);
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
        /// Same flow for SalesCommissionReportForm; apart from the awaited type, it matches
        /// OpenArchiveFormState step for step.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct ArchiveSplashStateMachine : IAsyncStateMachine
        {
            public int State;

            public AsyncVoidMethodBuilder Builder;

            public ExpressMainForm Form;

            private TaskAwaiter<SalesCommissionReportForm> awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                ExpressMainForm expressMainForm = Form;
                try
                {
                    TaskAwaiter<SalesCommissionReportForm> taskAwaiter;
                    if (state != 0)
                    {
                        SplashHelper.ShowSplashForm(expressMainForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        taskAwaiter = SalesCommissionReportForm.CreateAsync().GetAwaiter();
                        if (!taskAwaiter.IsCompleted)
                        {
                            state = (State = 0);
                            awaiter = taskAwaiter;
                            Builder.AwaitUnsafeOnCompleted(ref taskAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        taskAwaiter = awaiter;
                        awaiter = default(TaskAwaiter<SalesCommissionReportForm>);
                        state = (State = -1);
                    }
                    // GetResult rethrows any failure from CreateAsync here, after the resume, so
                    // the catch closes the splash that the first pass opened.
                    SalesCommissionReportForm result = taskAwaiter.GetResult();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowModeless(result, expressMainForm, true, true);
                }
                catch (Exception e)
                {
                    State = -2;
                    SplashHelper.CloseSplash(true);
                    Builder.SetException(e);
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
    }
}
