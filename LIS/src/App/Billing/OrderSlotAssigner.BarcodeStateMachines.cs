/*
 * Scanned or picked orders are linked to rack slots shown in a pivot grid. For a scan, the text in
 * the focused grid cell is read, the order whose code equals the scanned data is found, and its id
 * is written to the slot with matching coordinates. The rack service then saves the assignment on
 * a worker thread, and the grid is rebound and refreshed. The second path opens an order list
 * dialog and stores the first selected order the same way. Both paths are IAsyncStateMachine
 * structs driven by an AsyncTaskMethodBuilder, and the two filter builders set up rack and
 * specimen-location lookups.
 */
using LIS.Express.Forms.SpecimenStorage;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace App.Billing;

internal partial class OrderSlotAssigner : GridForm
{
	private sealed partial class BarCodeCapture
	{
		public OrderSlotAssigner Form;

		public MIVITIX.LIS.Zebra.Scanners.BarCode BarCode;

		/// <summary>
		/// Runs the barcode path below for this capture and returns when the slot is stored.
		/// </summary>
		internal Task ProcessBarCodeAsync()
		{
			// State -1 makes the first MoveNext start from the top. Builder.Start calls MoveNext
			// at once, so everything up to the first incomplete await runs on the caller's thread.
			var stateMachine = new BarCodeProcessStateMachine { Form = this, Builder = AsyncTaskMethodBuilder.Create(), State = -1 };
			stateMachine.Builder.Start(ref stateMachine);
			return stateMachine.Builder.Task;
		}

		private partial struct BarCodeProcessStateMachine : IAsyncStateMachine
		{
			/// <summary>
			/// -1 while running, 0 while suspended waiting for the slot assignment, -2 once the
			/// task is completed or faulted.
			/// </summary>
			public int State;

			public AsyncTaskMethodBuilder Builder;

			public BarCodeCapture Form;

			/// <summary>
			/// Kept as a field so it survives the suspension. It is disposed only in the finally,
			/// once state is below zero again.
			/// </summary>
			private OrderService Service;

			private TaskAwaiter Awaiter;

			void IAsyncStateMachine.MoveNext()
			{
				BarcodeScanContext context = null;
				int state = State;
				BarCodeCapture capture = Form;
				try
				{
					// An empty focused cell skips the lookup completely, so the task completes
					// without showing the splash or creating a service.
					bool hasValue = true;
					if (state != 0)
					{
						context = new BarcodeScanContext();
						context.Handler = capture;
						capture.Form.isReady = true;
						Point focusedCell = capture.Form.pivotGrid.Cells.FocusedCell;
						context.CellValue = capture.Form.pivotGrid.Cells.GetCellInfo(focusedCell.X, focusedCell.Y).Value?.ToString();
						hasValue = !string.IsNullOrEmpty(context.CellValue);
						if (hasValue)
						{
							SplashHelper.ShowSplashControl(capture.Form.commandBar, true, true, ResourceStrings.GetString2(395559), null, false, false);
							OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
							Service = orderService;
						}
					}
					if (hasValue)
					{
						try
						{
							TaskAwaiter awaiter = default(TaskAwaiter);
							bool orderFound = true;
							if (state != 0)
							{
								// The first order whose Code equals the scanned data is used, and
								// any later duplicates are ignored.
								context.Order = Service.GetAll().FirstOrDefault(order => order.Code == capture.BarCode.Data);
								if (context.Order == null)
								{
									LISLogger.WriteWarningLog(ResourceStrings.GetString2(413980) + capture.BarCode.Data + ResourceStrings.GetString2(414015));
									orderFound = false;
								}
								else
								{
									// The first slot whose Coordinates text equals the focused
									// cell's value is taken.
									context.Slot = capture.Form.slots.FirstOrDefault(context.MatchesCoordinates);
									// The id is set on the in-memory slot before the save, so
									// BindSlots below already shows the new order.
									context.Slot.OrderId = context.Order?.Id;
									// Task.Run keeps the rack service call off the calling thread.
									// If the task is already complete, execution falls through
									// without suspending.
									awaiter = Task.Run(new Action(context.AssignOrderToSlot)).GetAwaiter();
									if (!awaiter.IsCompleted)
									{
										state = 0;
										State = 0;
										Awaiter = awaiter;
										// State 0 is stored before the continuation is registered,
										// so the resumed MoveNext takes the else branch and skips
										// the lookup.
										Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
										return;
									}
								}
							}
							else
							{
								awaiter = Awaiter;
								Awaiter = default(TaskAwaiter);
								state = -1;
								State = -1;
							}
							// When no order matched, the awaiter is still default and the grid is
							// not touched; only the warning is logged.
							if (orderFound)
							{
								// GetResult rethrows any exception from the rack service into the
								// outer catch, which faults the returned task.
								awaiter.GetResult();
								capture.Form.BindSlots(capture.Form.slots);
								capture.Form.Grid.RefreshCache();
								capture.Form.MoveFocusedCell();
								capture.Form.isReady = false;
								SplashHelper.CloseSplash(true);
							}
						}
						finally
						{
							// While suspended, state is 0, so the service is not disposed as the
							// assignment runs. It is disposed on completion or on an exception
							// after resuming.
							if (state < 0 && Service != null)
							{
								Service.Dispose();
							}
						}
					}
				}
				catch (Exception exception)
				{
					State = -2;
					Service = null;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				Service = null;
				Builder.SetResult();
			}

			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}
	}

	/// <summary>
	/// Carries the cell value, slot, order and owning capture between the state machine and the
	/// delegate run by Task.Run.
	/// </summary>
	private sealed class BarcodeScanContext
	{
		public string CellValue;

		public SlotDTO Slot;

		public OrderDTO Order;

		public BarCodeCapture Handler;

		internal bool MatchesCoordinates(SlotDTO slot)
		{
			return slot.Coordinates == CellValue;
		}

		internal void AssignOrderToSlot()
		{
			// Order?.Id means a null order sends a null id to the service.
			Handler.Form.rackService.AssignOrderToSlot(Slot.Id, Order?.Id);
		}
	}

	private sealed class ItemFilterBuilder
	{
		public IQueryable<SpecimenLocationForm2> source;

		internal void ApplyItemFilters(LookUpDataSource<SpecimenLocationForm2> lookup)
		{
			// The value and display members come from resource strings. The Active column uses a
			// delegate that is created on first use, cached and reused afterwards.
			lookup.WithQuery(source, null, ResourceStrings.GetString2(82514)).WithValueMember(ResourceStrings.GetString2(82514)).WithDisplayMember(ResourceStrings.GetString2(160931))
				.AddColumn<string>(item => item.Code, null, null, null, null)
				.AddColumn<string>(item => item.Name, null, null, null, null)
				.AddColumn<bool>(item => item.Active, CachedDelegates.RackSelectSetter ?? (CachedDelegates.RackSelectSetter = CachedDelegates.Instance.InitSelection), null, null, null);
		}
	}

	private sealed class RackFilterBuilder
	{
		public IQueryable<RackDTO> source;

		internal void ApplyRackFilters(LookUpDataSource<RackDTO> lookup)
		{
			lookup.WithQuery(source, null, ResourceStrings.GetString2(82514)).WithValueMember(ResourceStrings.GetString2(82514)).WithDisplayMember(ResourceStrings.GetString2(160931))
				.AddColumn<string>(rack => rack.Code, null, null, null, null)
				.AddColumn<string>(rack => rack.Name, null, null, null, null)
				.AddColumn<bool>(rack => rack.Active, CachedDelegates.RackSelectionApplier ?? (CachedDelegates.RackSelectionApplier = CachedDelegates.Instance.InitRackSelection), null, null, null);
		}
	}

	[StructLayout(LayoutKind.Auto)]
	private struct OrderAssignmentStateMachine : IAsyncStateMachine
	{
		/// <summary>
		/// -1 while running, 0 while waiting for the order list, 1 while waiting for the slot
		/// assignment, -2 when done.
		/// </summary>
		public int State;

		public AsyncTaskMethodBuilder Builder;

		public string Barcode;

		public OrderSlotAssigner Owner;

		private OrderAssignmentContext context;

		private OrderEntryForm2 form;

		private TaskAwaiter<OrderEntryForm2> formAwaiter;

		private TaskAwaiter assignAwaiter;

		void IAsyncStateMachine.MoveNext()
		{
			int state = State;
			OrderSlotAssigner owner = Owner;
			try
			{
				// Resuming at state 1 skips loading the orders and goes straight to the inner try.
				if (state != 1)
				{
					TaskAwaiter<OrderEntryForm2> awaiter;
					if (state != 0)
					{
						context = new OrderAssignmentContext();
						context.CellValue = Barcode;
						context.Form = Owner;
						SplashHelper.ShowSplashControl(owner.commandBar, true, true, ResourceStrings.GetString2(14725), null, false, false);
						awaiter = OrderEntryForm2.LoadOrdersAsync(OrderStatus.All, BillingStatus.All, null).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							state = 0;
							State = 0;
							formAwaiter = awaiter;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = formAwaiter;
						formAwaiter = default(TaskAwaiter<OrderEntryForm2>);
						state = -1;
						State = -1;
					}
					// The loaded form is held in a field so the finally can dispose it after the
					// last await.
					form = awaiter.GetResult();
				}
				try
				{
					TaskAwaiter assignTask;
					if (state != 1)
					{
						// The splash is closed before the modal dialog opens and shown again for
						// the save step.
						SplashHelper.CloseSplash(true);
						form.ShowDialog(owner);
						SplashHelper.ShowSplashControl(owner.commandBar, true, true, ResourceStrings.GetString2(395559), null, false, false);
						// Only the first selected order is used. With no selection, Order is null
						// and the slot's OrderId becomes null.
						context.Order = form.GetSelectedOrders().FirstOrDefault();
						context.Slot = owner.slots.FirstOrDefault(context.MatchesCellValue);
						context.Slot.OrderId = context.Order?.Id;
						assignTask = Task.Run(new Action(context.AssignOrder)).GetAwaiter();
						if (!assignTask.IsCompleted)
						{
							state = 1;
							State = 1;
							assignAwaiter = assignTask;
							Builder.AwaitUnsafeOnCompleted(ref assignTask, ref this);
							return;
						}
					}
					else
					{
						assignTask = assignAwaiter;
						assignAwaiter = default(TaskAwaiter);
						state = -1;
						State = -1;
					}
					assignTask.GetResult();
					owner.BindSlots(owner.slots);
					owner.Grid.RefreshCache();
					SplashHelper.CloseSplash(true);
				}
				finally
				{
					// As in the scan path, the form is disposed only when the method is not
					// suspended at state 1.
					if (state < 0 && form != null)
					{
						form.Dispose();
					}
				}
			}
			catch (Exception exception)
			{
				State = -2;
				context = null;
				form = null;
				Builder.SetException(exception);
				return;
			}
			State = -2;
			context = null;
			form = null;
			Builder.SetResult();
		}

		[DebuggerHidden]
		void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
		{
			Builder.SetStateMachine(stateMachine);
		}
	}
}
