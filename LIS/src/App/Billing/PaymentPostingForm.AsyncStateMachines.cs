/*
 * Three resumable state machines run the payment posting form's background work. Each one queues a
 * query or action with Task.Run, suspends until it finishes, then resumes to apply the result.
 * State holds -1 while running, 0 while suspended on the stored awaiter, and -2 once finished;
 * MoveNext takes the starting branch for any state other than 0 and the resume branch for 0.
 * InitializeState reloads the patient grid and ItemClickState opens a transactions dialog filtered
 * to related ids, both behind a locked splash form; RefreshSelectionState releases invoice locks
 * for a set of ids without a splash.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace App.Billing
{
	internal partial class PaymentPostingForm
	{
		private partial struct InitializeState : IAsyncStateMachine
		{
			public int State;

			public AsyncVoidMethodBuilder Builder;

			public PaymentPostingForm Owner;

			/// <summary>
			/// Holds the query object whose ids and predicate are needed on both sides of the
			/// await; it is set to null on success or failure so the finished machine drops it.
			/// </summary>
			private PaymentPostingForm.PatientInvoicesQuery Closure;

			/// <summary>
			/// Set only while State is 0 and reset to default on resume.
			/// </summary>
			private TaskAwaiter<IList<PaymentPatientDTO>> Awaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int state = this.State;
				PaymentPostingForm form = this.Owner;
				try
				{
					TaskAwaiter<IList<PaymentPatientDTO>> awaiter;
					if (state != 0)
					{
						this.Closure = new PatientInvoicesQuery();
						SplashHelper.ShowSplashForm(form, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
						// The ids are read from the grid here, before the query is queued, so the
						// background work gets a plain list.
						this.Closure.PatientInvoiceIds = form.patients.GetRowIds().ToList<int>();
						awaiter = Task.Run<IList<PaymentPatientDTO>>(new Func<IList<PaymentPatientDTO>>(this.Closure.QueryPatientInvoicesInfo)).GetAwaiter();
						// If the task has already finished, execution falls through to GetResult
						// without suspending.
						if (!awaiter.IsCompleted)
						{
							state = (this.State = 0);
							this.Awaiter = awaiter;
							// Passing ref this lets the builder move the struct to the heap on
							// first suspension. The continuation calls MoveNext again with State 0
							// on the captured synchronization context, so the grid calls below run
							// on the thread that started the machine.
							this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter<IList<PaymentPatientDTO>>, PaymentPostingForm.InitializeState>(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = this.Awaiter;
						this.Awaiter = default(TaskAwaiter<IList<PaymentPatientDTO>>);
						state = (this.State = -1);
					}
					// GetResult rethrows any exception from the query, which sends control to the
					// catch; only rows kept by HasPositiveBalance are added back.
					List<PaymentPatientDTO> patientsWithBalance = awaiter.GetResult().Where(new Func<PaymentPatientDTO, bool>(CachedDelegates.Instance.HasPositiveBalance)).ToList<PaymentPatientDTO>();
					form.patients.FilterRows(new Predicate<PaymentPatientDTO>(this.Closure.ContainsInvoice));
					form.patients.AddRange(patientsWithBalance);
					form.expressGrid.UnSelectAllRow();
					form.patients.RefreshView();
					// Inputs are reset only when the form is not flagged busy.
					if (!form.isBusy)
					{
						form.ResetInputs();
					}
					// Reached only on success; if the query throws, the catch closes the splash.
					SplashHelper.CloseSplash(true);
				}
				catch (Exception exception)
				{
					SplashHelper.CloseSplash(true);
					this.State = -2;
					this.Closure = null;
					// With a void builder no caller receives the exception; it is raised through
					// the synchronization context or the thread pool.
					this.Builder.SetException(exception);
					return;
				}
				this.State = -2;
				this.Closure = null;
				this.Builder.SetResult();
			}

			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.Builder.SetStateMachine(stateMachine);
			}
		}

		private struct RefreshSelectionState : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int state = this.State;
				try
				{
					TaskAwaiter taskAwaiter = default(TaskAwaiter);
					// Starts true so that the resume path, which never recomputes it, still calls
					// GetResult.
					bool hasIds = true;
					if (state != 0)
					{
						PaymentPostingForm.InvoiceLockReleaser releaser = new PaymentPostingForm.InvoiceLockReleaser();
						releaser.Owner = this.Owner;
						releaser.InvoiceIds = this.SelectedIds;
						// Example: an empty SelectedIds gives false, so no task is queued and the
						// machine completes synchronously through SetResult.
						hasIds = releaser.InvoiceIds.Any<int>();
						if (hasIds)
						{
							taskAwaiter = Task.Run(new Action(releaser.ReleaseLockedInvoices)).GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								int resumeState = 0;
								state = resumeState;
								this.State = resumeState;
								this.Awaiter = taskAwaiter;
								this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter, PaymentPostingForm.RefreshSelectionState>(ref taskAwaiter, ref this);
								return;
							}
						}
					}
					else
					{
						taskAwaiter = this.Awaiter;
						this.Awaiter = default(TaskAwaiter);
						state = (this.State = -1);
					}
					if (hasIds)
					{
						taskAwaiter.GetResult();
					}
				}
				catch (Exception exception)
				{
					this.State = -2;
					// A Task builder stores the exception in the returned task, so a caller
					// awaiting it sees the failure.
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

			public int State;

			public AsyncTaskMethodBuilder Builder;

			public PaymentPostingForm Owner;

			/// <summary>
			/// Handed to the releaser, and enumerated once by Any on the calling thread before any
			/// release is queued.
			/// </summary>
			public IEnumerable<int> SelectedIds;

			private TaskAwaiter Awaiter;
		}

		private struct ItemClickState : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int state = this.State;
				PaymentPostingForm form = this.Owner;
				try
				{
					TaskAwaiter<List<int>> awaiter;
					if (state != 0)
					{
						this.Closure = new PaymentPostingForm.RelatedTransactionsQuery();
						this.Closure.Owner = this.Owner;
						SplashHelper.ShowSplashForm(form, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
						awaiter = Task.Run<List<int>>(new Func<List<int>>(this.Closure.QueryRelatedTransactionIds)).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							int resumeState = 0;
							state = resumeState;
							this.State = resumeState;
							this.Awaiter = awaiter;
							this.Builder.AwaitUnsafeOnCompleted<TaskAwaiter<List<int>>, PaymentPostingForm.ItemClickState>(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = this.Awaiter;
						this.Awaiter = default(TaskAwaiter<List<int>>);
						state = (this.State = -1);
					}
					List<int> relatedIds = awaiter.GetResult();
					this.Closure.RelatedIds = relatedIds;
					bool isInserting = false;
					PaymentPostingForm.RelatedTransactionsQuery query = this.Closure;
					// The expression captures the local query rather than this, because a lambda
					// inside a struct cannot capture this. RelatedIds is read whenever the dialog
					// evaluates the filter.
					Expression<Func<vwTransactions, bool>> filter = x => query.RelatedIds.Contains(x.Id);
					// The using block disposes the dialog once the modal call returns, and also
					// when it throws.
					using (BillingTransactionsForm transactionsForm = new BillingTransactionsForm(isInserting, filter, true, false, BillingTransactionsForm.FormKinds.Off, false, null))
					{
						// The splash closes only after the dialog is built, so the busy indicator
						// covers its construction; if the query or construction throws, the catch
						// closes it.
						SplashHelper.CloseSplash(true);
						DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(transactionsForm, form);
					}
				}
				catch (Exception exception)
				{
					SplashHelper.CloseSplash(true);
					this.State = -2;
					this.Closure = null;
					this.Builder.SetException(exception);
					return;
				}
				this.State = -2;
				this.Closure = null;
				this.Builder.SetResult();
			}

			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.Builder.SetStateMachine(stateMachine);
			}

			public int State;

			public AsyncVoidMethodBuilder Builder;

			public PaymentPostingForm Owner;

			private PaymentPostingForm.RelatedTransactionsQuery Closure;

			private TaskAwaiter<List<int>> Awaiter;
		}
	}
}
