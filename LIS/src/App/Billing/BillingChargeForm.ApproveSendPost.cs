/*
 * Four toolbar handlers on the billing charge form each start a struct-based async state machine
 * that runs an action against the invoices currently loaded in invoiceSource and then reloads
 * them. Each state machine begins on the UI thread. It may show a splash screen and a modal
 * dialog, and it suspends at every await that is not already complete, recording a resume point in
 * State and storing the awaiter in a field. It then continues from that point when MoveNext is
 * called again. Every workflow ends by calling owner.ProcessOrderIdsAsync on a set of invoice ids
 * and closing the splash screen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        /// <summary>
        /// Update-billing-info toolbar item: runs ApproveClickStateMachine.
        /// </summary>
        private void OnApproveClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starting with State -1 makes Builder.Start run MoveNext synchronously on the UI
            // thread up to the first await that is not already complete, so the click handler
            // returns at that point while the rest of the workflow continues later.
            var stateMachine = new ApproveClickStateMachine { Builder = AsyncVoidMethodBuilder.Create(), Owner = this, State = -1 };
            stateMachine.Builder.Start(ref stateMachine);
        }

        /// <summary>
        /// Manual-charges toolbar item: runs OnBarItemClick6StateMachine (travel fees).
        /// </summary>
        private void OnBarItemClick6(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same start-up pattern; this machine shows the travel-fee dialog and then reloads
            // every invoice row.
            var stateMachine = new OnBarItemClick6StateMachine { Builder = AsyncVoidMethodBuilder.Create(), Owner = this, State = -1 };
            stateMachine.Builder.Start(ref stateMachine);
        }

        /// <summary>
        /// Locations toolbar item: runs GroupedInvoiceWorkflow (patient addresses).
        /// </summary>
        private void OnSendClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same start-up pattern; this machine shows the patient-address dialog and then
            // reloads the visible rows whose patients pass the filter.
            var stateMachine = new GroupedInvoiceWorkflow { Builder = AsyncVoidMethodBuilder.Create(), Owner = this, State = -1 };
            stateMachine.Builder.Start(ref stateMachine);
        }

        /// <summary>
        /// Test-diagnoses-codes toolbar item: runs ExportClickStateMachine (diagnosis assignment).
        /// </summary>
        private void OnPostClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same start-up pattern; this machine shows the diagnosis picker and writes the chosen
            // diagnoses on a background thread.
            var stateMachine = new ExportClickStateMachine { Builder = AsyncVoidMethodBuilder.Create(), Owner = this, State = -1 };
            stateMachine.Builder.Start(ref stateMachine);
        }

        private partial struct ExportClickStateMachine : IAsyncStateMachine
        {
            /// <summary>
            /// -1 means running or not started, 0 means suspended on AddDiagnosesToOrders, 1 means
            /// suspended on the reload, and -2 means finished.
            /// </summary>
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public BillingChargeForm Owner;
            /// <summary>
            /// Data carries the ids and the service across both suspensions, and it is set to null
            /// once the machine finishes.
            /// </summary>
            private DiagnosisOrderContext Data;
            private DiagnosisPickerForm Dialog;
            /// <summary>
            /// Both suspension points await a plain Task, so one awaiter field serves states 0 and
            /// 1.
            /// </summary>
            private TaskAwaiter Awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = this.State;
                BillingChargeForm owner = this.Owner;
                try
                {
                    // This branch runs only on the first entry; a resumed call skips the setup and
                    // the dialog.
                    if (state != 0 && state != 1)
                    {
                        this.Data = new DiagnosisOrderContext();
                        SplashHelper.ShowSplashForm(owner.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Unlocked);
                        // The ids come from every row in invoiceSource, not only the visible ones,
                        // and the list is materialised before the dialog opens.
                        this.Data.OrderIds = owner.invoiceSource.GetRows().Select<InvoiceClientPatientDTO, int>(DelegateCache.Instance.GetInvoicePatientId).ToList();
                        this.Dialog = new DiagnosisPickerForm(null, 0);
                    }
                    try
                    {
                        // A cancelled dialog skips the background work and the reload, but the
                        // outer finally still disposes the dialog.
                        bool accepted = true;
                        if (state != 0 && state != 1)
                        {
                            // The splash screen is closed before the modal dialog so that it does
                            // not cover it; it is reopened only if the user accepts.
                            SplashHelper.CloseSplash(true);
                            if (WinFormsHelpers.ShowDialogTracked(this.Dialog, owner) != DialogResult.OK)
                            {
                                accepted = false;
                            }
                            else
                            {
                                SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Unlocked);
                                this.Data.DiagnosisIds = this.Dialog.GetSelectedIds().ToList();
                                // The service is created only after OK, so DiagnosisService stays
                                // null on the cancel path.
                                this.Data.DiagnosisService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();
                            }
                        }
                        if (accepted)
                        {
                            TaskAwaiter awaiter;
                            if (state != 1)
                            {
                                try
                                {
                                    if (state != 0)
                                    {
                                        // Running AddDiagnosesToOrders through Task.Run keeps the
                                        // UI thread free; if the task has already finished,
                                        // execution continues without suspending.
                                        awaiter = Task.Run(new Action(this.Data.AddDiagnosesToOrders)).GetAwaiter();
                                        if (!awaiter.IsCompleted)
                                        {
                                            // Suspending sets State 0 before returning, so both
                                            // finally blocks see state >= 0 and leave the service
                                            // and dialog alive for the resumed call.
                                            state = this.State = 0;
                                            this.Awaiter = awaiter;
                                            this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // On resume the stored awaiter is taken back and cleared,
                                        // and state returns to -1 so that the cleanup below runs.
                                        awaiter = this.Awaiter;
                                        this.Awaiter = default(TaskAwaiter);
                                        state = this.State = -1;
                                    }
                                    // GetResult rethrows any exception from AddDiagnosesToOrders
                                    // into this method's catch.
                                    awaiter.GetResult();
                                }
                                finally
                                {
                                    // The service is disposed once the background work has
                                    // finished or failed, but never while suspended at state 0,
                                    // when it is still in use.
                                    if (state < 0 && this.Data.DiagnosisService != null)
                                    {
                                        this.Data.DiagnosisService.Dispose();
                                    }
                                }
                                owner.invoiceGrid.UnSelectAllRow();
                                // The reload uses record ids of only the visible rows, and the
                                // Select stays lazy until ProcessOrderIdsAsync enumerates it.
                                awaiter = owner.ProcessOrderIdsAsync(owner.invoiceSource.GetVisibleRows().Select<InvoiceClientPatientDTO, int>(DelegateCache.Instance.GetInvoiceRecordId)).GetAwaiter();
                                if (!awaiter.IsCompleted)
                                {
                                    state = this.State = 1;
                                    this.Awaiter = awaiter;
                                    this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                                    return;
                                }
                            }
                            else
                            {
                                awaiter = this.Awaiter;
                                this.Awaiter = default(TaskAwaiter);
                                state = this.State = -1;
                            }
                            awaiter.GetResult();
                            // The splash closed here is the one opened after OK.
                            SplashHelper.CloseSplash(true);
                        }
                    }
                    finally
                    {
                        // The dialog is disposed on normal completion, on cancel and on exception,
                        // but not when the method returns to suspend.
                        if (state < 0 && this.Dialog != null)
                        {
                            this.Dialog.Dispose();
                        }
                    }
                    this.Dialog = null;
                }
                catch (Exception exception)
                {
                    // For an async void builder, SetException passes the exception to the captured
                    // SynchronizationContext, which is the WinForms UI thread here, so it is not
                    // lost silently.
                    this.State = -2;
                    this.Data = null;
                    this.Builder.SetException(exception);
                    return;
                }
                this.State = -2;
                this.Data = null;
                this.Builder.SetResult();
            }

            /// <summary>
            /// Only the builder uses this method, to hand over the boxed copy of the struct on the
            /// first suspension.
            /// </summary>
            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.Builder.SetStateMachine(stateMachine);
            }
        }

        /// <summary>
        /// Approves the loaded invoices, shows the resulting orders form, and reloads the same
        /// invoice ids.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct ApproveClickStateMachine : IAsyncStateMachine
        {
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public BillingChargeForm Owner;
            /// <summary>
            /// This snapshot of the row ids is taken once so that the approval and the later reload
            /// work on the same set.
            /// </summary>
            private int[] InvoiceIds;
            private TaskAwaiter<BillingOrdersForm> Awaiter;
            /// <summary>
            /// A separate field is needed because this await returns a plain Task, while the first
            /// await yields a BillingOrdersForm.
            /// </summary>
            private TaskAwaiter ReloadAwaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = this.State;
                BillingChargeForm owner = this.Owner;
                try
                {
                    TaskAwaiter reloadAwaiter;
                    if (state != 1)
                    {
                        TaskAwaiter<BillingOrdersForm> awaiter;
                        if (state != 0)
                        {
                            // ToArray fixes the ids before any await, so later changes to
                            // invoiceSource do not alter what is approved or reloaded.
                            int[] invoiceRowIds = owner.invoiceSource.GetRowIds().ToArray<int>();
                            this.InvoiceIds = invoiceRowIds;
                            SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Unlocked);
                            // The ids are passed with BillingStatus.Approved, and the awaited task
                            // yields the form to display.
                            awaiter = BillingOrdersForm.ProcessOrdersAsync(this.InvoiceIds, BillingStatus.Approved, false).GetAwaiter();
                            if (!awaiter.IsCompleted)
                            {
                                state = this.State = 0;
                                this.Awaiter = awaiter;
                                this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                                return;
                            }
                        }
                        else
                        {
                            awaiter = this.Awaiter;
                            this.Awaiter = default(TaskAwaiter<BillingOrdersForm>);
                            state = this.State = -1;
                        }
                        // GetResult returns the form, or rethrows any failure from
                        // ProcessOrdersAsync into the catch below.
                        BillingOrdersForm ordersForm = awaiter.GetResult();
                        try
                        {
                            SplashHelper.CloseSplash(true);
                            // The dialog result is ignored; the reload runs however the form is
                            // closed.
                            WinFormsHelpers.ShowDialogTracked(ordersForm, owner);
                        }
                        finally
                        {
                            // The form is disposed straight after the dialog closes, because state
                            // is -1 at this point on both the direct and the resumed path.
                            if (state < 0 && ordersForm != null)
                            {
                                ordersForm.Dispose();
                            }
                        }
                        SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                        // The same snapshot array is reloaded here, which is why InvoiceIds is
                        // kept as a field across the first await.
                        reloadAwaiter = owner.ProcessOrderIdsAsync(this.InvoiceIds).GetAwaiter();
                        if (!reloadAwaiter.IsCompleted)
                        {
                            state = this.State = 1;
                            this.ReloadAwaiter = reloadAwaiter;
                            this.Builder.AwaitUnsafeOnCompleted(ref reloadAwaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        // Resume from state 1: the reload awaiter is restored and the machine
                        // returns to the running state.
                        reloadAwaiter = this.ReloadAwaiter;
                        this.ReloadAwaiter = default(TaskAwaiter);
                        state = this.State = -1;
                    }
                    reloadAwaiter.GetResult();
                    SplashHelper.CloseSplash(true);
                }
                catch (Exception exception)
                {
                    this.State = -2;
                    this.InvoiceIds = null;
                    this.Builder.SetException(exception);
                    return;
                }
                // Clearing InvoiceIds drops the reference to the id array once the workflow ends.
                this.State = -2;
                this.InvoiceIds = null;
                this.Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.Builder.SetStateMachine(stateMachine);
            }
        }

        /// <summary>
        /// Shows the travel-fee dialog for the loaded rows, reloads them, and then clears both
        /// grids.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct OnBarItemClick6StateMachine : IAsyncStateMachine
        {
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public BillingChargeForm Owner;
            private TaskAwaiter Awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = this.State;
                BillingChargeForm owner = this.Owner;
                try
                {
                    List<int> list;
                    TravelFeeForm2 feeForm;
                    TaskAwaiter awaiter;
                    if (state != 0)
                    {
                        // The row ids are captured before the dialog opens, so the reload uses the
                        // rows as they were at the click.
                        list = owner.invoiceSource.GetRowIds().ToList<int>();
                        SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                        feeForm = new TravelFeeForm2(default(TravelFeeType), null);
                        try
                        {
                            // While the dialog is open, each FeeCalculated event calls
                            // owner.OnSelectionChanged on this form.
                            feeForm.FeeCalculated += new TravelFeeForm2.FeeCalculatedEventHandler(owner.OnSelectionChanged);
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(feeForm, owner);
                        }
                        finally
                        {
                            // state is -1 on this first pass, so the fee form is always disposed
                            // as soon as its dialog closes.
                            if (state < 0 && feeForm != null)
                            {
                                feeForm.Dispose();
                            }
                        }
                        SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Unlocked);
                        // Only this await can suspend the machine, so 0 is the only resume state.
                        awaiter = owner.ProcessOrderIdsAsync(list).GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            state = this.State = 0;
                            this.Awaiter = awaiter;
                            this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        awaiter = this.Awaiter;
                        this.Awaiter = default(TaskAwaiter);
                        state = this.State = -1;
                    }
                    awaiter.GetResult();
                    // After the reload the invoice selection is cleared and the charge grid is
                    // emptied.
                    owner.invoiceGrid.UnSelectAllRow();
                    owner.chargeGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
                catch (Exception exception)
                {
                    this.State = -2;
                    this.Builder.SetException(exception);
                    return;
                }
                this.State = -2;
                this.Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.Builder.SetStateMachine(stateMachine);
            }
        }

        /// <summary>
        /// Shows patient addresses for the loaded invoices, then reloads the visible invoices whose
        /// patients pass the filter.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct GroupedInvoiceWorkflow : IAsyncStateMachine
        {
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public BillingChargeForm Owner;
            private PatientAddressForm Selection;
            private TaskAwaiter Awaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = this.State;
                BillingChargeForm owner = this.Owner;
                // The filter is a local, so only the first pass uses it; the resumed call reads
                // nothing from it.
                PatientFilter filter = null;
                try
                {
                    if (state != 0)
                    {
                        filter = new PatientFilter();
                        IEnumerable<InvoiceClientPatientDTO> rows = owner.invoiceSource.GetRows();
                        // The rows are grouped by client: clients 5 and 5 give one group, so the
                        // result is true; clients 5 and 7 give false; no rows give zero groups, so
                        // also false.
                        bool singleClient = rows.GroupBy<InvoiceClientPatientDTO, ClientKey<int>>(DelegateCache.Instance.WrapClientId).Count() == 1;
                        filter.PatientIds = rows.Select<InvoiceClientPatientDTO, int>(DelegateCache.Instance.ReadPatientId).ToArray();
                        // The address form gets the same patient id array that the filter holds.
                        this.Selection = new PatientAddressForm(filter.PatientIds, singleClient);
                    }
                    try
                    {
                        TaskAwaiter awaiter;
                        if (state != 0)
                        {
                            // The dialog result is ignored, and the reload runs whether or not the
                            // user confirms.
                            WinFormsHelpers.ShowDialogTracked(this.Selection, owner);
                            // The query is lazy, so filter.IsPatientIncluded is tested on each
                            // visible row only when ProcessOrderIdsAsync enumerates it, after the
                            // dialog has closed.
                            IEnumerable<int> invoiceIds = owner.invoiceSource.GetVisibleRows().Where<InvoiceClientPatientDTO>(filter.IsPatientIncluded).Select<InvoiceClientPatientDTO, int>(DelegateCache.Instance.ReadInvoiceId);
                            SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                            awaiter = owner.ProcessOrderIdsAsync(invoiceIds).GetAwaiter();
                            if (!awaiter.IsCompleted)
                            {
                                state = this.State = 0;
                                this.Awaiter = awaiter;
                                this.Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                                return;
                            }
                        }
                        else
                        {
                            awaiter = this.Awaiter;
                            this.Awaiter = default(TaskAwaiter);
                            state = this.State = -1;
                        }
                        awaiter.GetResult();
                        owner.invoiceGrid.UnSelectAllRow();
                        owner.chargeGrid.Clear();
                        SplashHelper.CloseSplash(true);
                    }
                    finally
                    {
                        // The address form is disposed on completion or on error, and kept while
                        // suspended at state 0.
                        if (state < 0 && this.Selection != null)
                        {
                            this.Selection.Dispose();
                        }
                    }
                    // Clearing Selection drops the reference to the disposed form held in the
                    // struct.
                    this.Selection = null;
                }
                catch (Exception exception)
                {
                    this.State = -2;
                    this.Builder.SetException(exception);
                    return;
                }
                this.State = -2;
                this.Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                this.Builder.SetStateMachine(stateMachine);
            }
        }
    }
}
