/*
 * Five async-void flows for the ToxicologyOrderFilters form, each working on the orders currently
 * held by toxicologyOrders. Every flow reads those items and ends at once when there are none.
 * Otherwise it shows a splash over the grid editor's parent form, awaits a task, and continues in
 * MoveNext when that task completes. OrderCheckFlow and SaveOrdersBillingAltStateMachine run a
 * context method on the thread pool with a new BillingOrderService, dispose that service, close
 * the splash and refresh the orders. The other three link order cases, open a ChargeOrderForm for
 * the first order, or open one OrderCommentsForm for all orders as a dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class ToxicologyOrderFilters : GridEditForm
	{
		private partial struct OrderCheckFlow : IAsyncStateMachine
		{
			/// <summary>
			/// Resume point: 0 means suspended at the await, any other value makes MoveNext start
			/// from the beginning, and -2 is set once the flow has finished.
			/// </summary>
			public int State;

			/// <summary>
			/// Completes the async void operation; exceptions reach it through SetException instead
			/// of escaping MoveNext.
			/// </summary>
			public AsyncVoidMethodBuilder Builder;

			public ToxicologyOrderFilters Owner;

			/// <summary>
			/// Holds the selected ids and the billing service for one run; it is set to null on
			/// every exit so neither stays referenced.
			/// </summary>
			private ToxicologyOrderFilters.CancelExportsContext SaveState;

			/// <summary>
			/// Keeps the pending awaiter between suspension and resume.
			/// </summary>
			private TaskAwaiter Awaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int state = State;
				ToxicologyOrderFilters owner = Owner;
				try
				{
					// Setup runs only on a fresh start; on resume, the context built here is still
					// in SaveState.
					if (state != 0)
					{
						this.SaveState = new ToxicologyOrderFilters.CancelExportsContext();
						List<ToxicologyOrderDTO> list = owner.toxicologyOrders.GetItems().ToList<ToxicologyOrderDTO>();
						// With no orders, the flow finishes without showing the splash or creating
						// a service.
						if (!list.Any<ToxicologyOrderDTO>())
						{
							State = -2;
							this.SaveState = null;
							Builder.SetResult();
							return;
						}
						// The ids are copied into a list before the background work starts, so
						// that work reads a fixed set of ids.
						this.SaveState.SelectedOrderIds = list.Select(new Func<ToxicologyOrderDTO, int>(DelegateCache.Instance.ReadOrderIdForPrint)).ToList<int>();
						SplashHelper.ShowSplashForm(owner.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);
						// Created after the splash is shown and disposed in the finally below once
						// the background call has ended.
						this.SaveState.BillingService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
					}
					try
					{
						TaskAwaiter taskAwaiter;
						if (state != 0)
						{
							// CancelExported runs on a thread-pool thread, so the UI thread is
							// free while the splash is up.
							taskAwaiter = Task.Run(new Action(this.SaveState.CancelExported)).GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								// The local is also set to 0, so the finally that runs on this
								// return leaves the service alive for the task that is still
								// running.
								state = (State = 0);
								Awaiter = taskAwaiter;
								// Registers this machine so MoveNext is called again when the task
								// completes, then returns to the caller.
								Builder.AwaitUnsafeOnCompleted<TaskAwaiter, ToxicologyOrderFilters.OrderCheckFlow>(ref taskAwaiter, ref this);
								return;
							}
						}
						else
						{
							// Resume path: take the saved awaiter, clear the field, and mark the
							// machine as running again with -1.
							taskAwaiter = Awaiter;
							Awaiter = default(TaskAwaiter);
							state = (State = -1);
						}
						// Rethrows any exception from CancelExported; the finally still disposes
						// the service before the catch hands the exception to the builder.
						taskAwaiter.GetResult();
					}
					finally
					{
						// Disposal is skipped while state is 0, that is, when the method is
						// leaving only to wait.
						if (state < 0 && this.SaveState.BillingService != null)
						{
							this.SaveState.BillingService.Dispose();
						}
					}
					// Reached only after a successful run; on failure, the catch below ends the
					// flow without these two calls.
					SplashHelper.CloseSplash(true);
					owner.RefreshOrders();
				}
				catch (Exception exception)
				{
					// Any failure, including one from the setup steps, ends the flow here and is
					// passed to the builder.
					State = -2;
					this.SaveState = null;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				this.SaveState = null;
				Builder.SetResult();
			}

			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.Builder.SetStateMachine(stateMachine);
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct SaveOrdersBillingAltStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int state = State;
				ToxicologyOrderFilters owner = Owner;
				try
				{
					if (state != 0)
					{
						// Same shape as OrderCheckFlow, but with a RestoreWaivedOrdersContext
						// whose Run method does the work and whose Service is disposed afterwards.
						this.SaveState = new ToxicologyOrderFilters.RestoreWaivedOrdersContext();
						List<ToxicologyOrderDTO> list = owner.toxicologyOrders.GetItems().ToList<ToxicologyOrderDTO>();
						if (!list.Any<ToxicologyOrderDTO>())
						{
							State = -2;
							this.SaveState = null;
							Builder.SetResult();
							return;
						}
						this.SaveState.OrderIds = list.Select(new Func<ToxicologyOrderDTO, int>(DelegateCache.Instance.ReadOrderIdForSummary)).ToList<int>();
						// Passes null where OrderCheckFlow passes the SavingChanges resource.
						SplashHelper.ShowSplashForm(owner.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
						this.SaveState.Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
					}
					try
					{
						TaskAwaiter taskAwaiter;
						if (state != 0)
						{
							taskAwaiter = Task.Run(new Action(this.SaveState.Run)).GetAwaiter();
							if (!taskAwaiter.IsCompleted)
							{
								state = (State = 0);
								Awaiter = taskAwaiter;
								Builder.AwaitUnsafeOnCompleted<TaskAwaiter, ToxicologyOrderFilters.SaveOrdersBillingAltStateMachine>(ref taskAwaiter, ref this);
								return;
							}
						}
						else
						{
							taskAwaiter = Awaiter;
							Awaiter = default(TaskAwaiter);
							state = (State = -1);
						}
						taskAwaiter.GetResult();
					}
					finally
					{
						// As in OrderCheckFlow, the state < 0 test keeps the service alive while
						// Run is still pending.
						if (state < 0 && this.SaveState.Service != null)
						{
							this.SaveState.Service.Dispose();
						}
					}
					SplashHelper.CloseSplash(true);
					owner.RefreshOrders();
				}
				catch (Exception exception)
				{
					State = -2;
					this.SaveState = null;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				this.SaveState = null;
				Builder.SetResult();
			}

			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.Builder.SetStateMachine(stateMachine);
			}

			public int State;

			public AsyncVoidMethodBuilder Builder;

			public ToxicologyOrderFilters Owner;

			private ToxicologyOrderFilters.RestoreWaivedOrdersContext SaveState;

			private TaskAwaiter Awaiter;
		}

		[StructLayout(LayoutKind.Auto)]
		private struct SendOrderIdsStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int state = State;
				ToxicologyOrderFilters owner = Owner;
				try
				{
					TaskAwaiter<int> taskAwaiter;
					if (state != 0)
					{
						List<ToxicologyOrderDTO> list = owner.toxicologyOrders.GetItems().ToList<ToxicologyOrderDTO>();
						if (!list.Any<ToxicologyOrderDTO>())
						{
							State = -2;
							Builder.SetResult();
							return;
						}
						// The selection is lazy; ToArray enumerates it only when the link call is
						// made, after the splash is shown.
						IEnumerable<int> ids = list.Select(new Func<ToxicologyOrderDTO, int>(DelegateCache.Instance.ReadOrderIdForGroup));
						SplashHelper.ShowSplashForm(owner.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
						// LinkOrderCasesAsync receives the parent form and the id array; after it
						// completes, this flow closes the splash without refreshing the orders.
						taskAwaiter = CaseLinkHelpers.LinkOrderCasesAsync(owner.gridEditor.ParentForm, ids.ToArray<int>()).GetAwaiter();
						if (!taskAwaiter.IsCompleted)
						{
							state = (State = 0);
							Awaiter = taskAwaiter;
							Builder.AwaitUnsafeOnCompleted<TaskAwaiter<int>, ToxicologyOrderFilters.SendOrderIdsStateMachine>(ref taskAwaiter, ref this);
							return;
						}
					}
					else
					{
						taskAwaiter = Awaiter;
						Awaiter = default(TaskAwaiter<int>);
						state = (State = -1);
					}
					taskAwaiter.GetResult();
					SplashHelper.CloseSplash(true);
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
				this.Builder.SetStateMachine(stateMachine);
			}

			public int State;

			public AsyncVoidMethodBuilder Builder;

			public ToxicologyOrderFilters Owner;

			/// <summary>
			/// Holds the link task's awaiter across the suspension.
			/// </summary>
			private TaskAwaiter<int> Awaiter;
		}

		[StructLayout(LayoutKind.Auto)]
		private struct ProcessFirstOrderStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int state = State;
				ToxicologyOrderFilters owner = Owner;
				try
				{
					TaskAwaiter<ChargeOrderForm> taskAwaiter;
					if (state != 0)
					{
						// Only the first order is used; a null result means the grid has no items.
						ToxicologyOrderDTO toxicologyOrderDTO = owner.toxicologyOrders.GetItems().FirstOrDefault<ToxicologyOrderDTO>();
						if (toxicologyOrderDTO == null)
						{
							State = -2;
							Builder.SetResult();
							return;
						}
						SplashHelper.ShowSplashForm(owner.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
						// Builds the charge form for that order's Id asynchronously while the
						// splash is shown.
						taskAwaiter = ChargeOrderForm.CreateAsync(toxicologyOrderDTO.Id, true).GetAwaiter();
						if (!taskAwaiter.IsCompleted)
						{
							state = (State = 0);
							Awaiter = taskAwaiter;
							Builder.AwaitUnsafeOnCompleted<TaskAwaiter<ChargeOrderForm>, ToxicologyOrderFilters.ProcessFirstOrderStateMachine>(ref taskAwaiter, ref this);
							return;
						}
					}
					else
					{
						taskAwaiter = Awaiter;
						Awaiter = default(TaskAwaiter<ChargeOrderForm>);
						state = (State = -1);
					}
					// The form is taken from the task, and the try below makes sure it is disposed
					// after the dialog, even if showing it throws.
					ChargeOrderForm chargeOrderForm = taskAwaiter.GetResult();
					try
					{
						// The splash is closed before the dialog is opened.
						SplashHelper.CloseSplash(true);
						WinFormsHelpers.ShowDialogTracked(chargeOrderForm, owner.gridEditor.ParentForm);
						// Orders are reloaded only when the form reports HasUnsavedChanges after
						// its dialog ends.
						if (chargeOrderForm.HasUnsavedChanges)
						{
							owner.RefreshOrders();
						}
					}
					finally
					{
						// The form is disposed once the dialog returns, using the same state < 0
						// test as the other flows.
						if (state < 0 && chargeOrderForm != null)
						{
							chargeOrderForm.Dispose();
						}
					}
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
				this.Builder.SetStateMachine(stateMachine);
			}

			public int State;

			public AsyncVoidMethodBuilder Builder;

			public ToxicologyOrderFilters Owner;

			/// <summary>
			/// Holds the charge form task's awaiter across the suspension.
			/// </summary>
			private TaskAwaiter<ChargeOrderForm> Awaiter;
		}

		[StructLayout(LayoutKind.Auto)]
		private struct SubmitOrderIdsStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int state = State;
				ToxicologyOrderFilters owner = Owner;
				try
				{
					TaskAwaiter<OrderCommentsForm> taskAwaiter;
					if (state != 0)
					{
						List<ToxicologyOrderDTO> list = owner.toxicologyOrders.GetItems().ToList<ToxicologyOrderDTO>();
						if (!list.Any<ToxicologyOrderDTO>())
						{
							State = -2;
							Builder.SetResult();
							return;
						}
						// All order ids go to a single OrderCommentsForm, whereas
						// ProcessFirstOrderStateMachine opens only the first order.
						List<int> orderIds = list.Select(new Func<ToxicologyOrderDTO, int>(DelegateCache.Instance.ReadOrderIdForReport)).ToList<int>();
						SplashHelper.ShowSplashForm(owner.gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
						taskAwaiter = OrderCommentsForm.CreateAsync(orderIds).GetAwaiter();
						if (!taskAwaiter.IsCompleted)
						{
							state = (State = 0);
							Awaiter = taskAwaiter;
							Builder.AwaitUnsafeOnCompleted<TaskAwaiter<OrderCommentsForm>, ToxicologyOrderFilters.SubmitOrderIdsStateMachine>(ref taskAwaiter, ref this);
							return;
						}
					}
					else
					{
						taskAwaiter = Awaiter;
						Awaiter = default(TaskAwaiter<OrderCommentsForm>);
						state = (State = -1);
					}
					OrderCommentsForm orderCommentsForm = taskAwaiter.GetResult();
					try
					{
						SplashHelper.CloseSplash(true);
						// No refresh follows this dialog, so the grid keeps its current rows.
						WinFormsHelpers.ShowDialogTracked(orderCommentsForm, owner.gridEditor.ParentForm);
					}
					finally
					{
						// Disposes the comments form after its dialog, whether showing it
						// succeeded or threw.
						if (state < 0 && orderCommentsForm != null)
						{
							orderCommentsForm.Dispose();
						}
					}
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
				this.Builder.SetStateMachine(stateMachine);
			}

			public int State;

			public AsyncVoidMethodBuilder Builder;

			public ToxicologyOrderFilters Owner;

			/// <summary>
			/// Holds the comments form task's awaiter across the suspension.
			/// </summary>
			private TaskAwaiter<OrderCommentsForm> Awaiter;
		}
	}
}
