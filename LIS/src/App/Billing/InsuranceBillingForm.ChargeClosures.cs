/*
 * Holds small helper classes whose public fields carry captured values into predicates and
 * callbacks used by the billing form, plus two async state machines. The caller must fill each
 * helper's fields before its method runs. One state machine builds a list from the invoices
 * through a cached selector, runs BillingStatusUpdate.UpdateBillingStatus on a thread-pool task
 * with an order service, and disposes that service once the wait ends. The other constructs the
 * form from the invoices, awaits SaveInvoicesAsync with the same list, and completes with that
 * form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class InsuranceBillingForm : ScannerForm
	{
		private sealed partial class IdFilter
		{
			internal bool Matches(DiagnosisInsuranceDTO diagnosis)
			{
				// Ids must be assigned before use; a null Ids throws here.
				return Ids.Contains(diagnosis.Id);
			}
		}

		private sealed class CodeFilter
		{
			public string ExcludedCode;

			public CodeFilter()
			{
			}

			internal bool IsDifferent(string code)
			{
				// Uses string equality, so two null codes count as equal, and a null code differs
				// from any non-null ExcludedCode.
				return code != ExcludedCode;
			}
		}

		private sealed class ChargeCreator
		{
			public IEnumerable<int> OrderIds;

			public ChargeCreator()
			{
			}

			internal void CreateChargesBySp()
			{
				// The service is disposed when the using block exits, even if CreateChargeBySp
				// throws.
				using (ChargeService chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
				{
					chargeService.CreateChargeBySp(OrderIds);
				}
			}
		}

		private sealed class IdMatcher2
		{
			public int TargetId;
			/// <summary>
			/// Gives ChargeLinker access to the owning form's ComputeChargeChecksum.
			/// </summary>
			public InsuranceBillingForm Processor;

			public IdMatcher2()
			{
			}

			internal bool MatchesId(InvoiceInsuranceDTO invoice)
			{
				return invoice.Id == TargetId;
			}
		}

		private sealed class ChargeLinker
		{
			public InvoiceInsuranceDTO Parent;
			public IdMatcher2 Context;

			public ChargeLinker()
			{
			}

			internal void Link(ChargeInsuranceDTO charge)
			{
				charge.Parent = Parent;
				// Context and its Processor must be set, or this line throws; the checksum is
				// computed only after Parent is assigned.
				charge.CheckSum = Context.Processor.ComputeChargeChecksum(charge);
			}
		}

		private sealed class MissingTypeFilter
		{
			public MissingTypes MissingType;

			public MissingTypeFilter()
			{
			}

			internal bool HasMissingType(InvoiceInsuranceDTO invoice)
			{
				return invoice.MissingType == MissingType;
			}
		}

		private sealed class InvoiceChargeContext
		{
			public InvoiceInsuranceDTO Invoice;

			public InvoiceChargeContext()
			{
			}

			internal bool MatchesOrder(ChargeInsuranceDTO charge)
			{
				return charge.OrderId == Invoice.OrderId;
			}
		}

		private sealed class ConfirmClosure
		{
			public List<int> Ids;

			public ConfirmClosure()
			{
			}

			internal bool ContainsId(InvoiceInsuranceDTO invoice)
			{
				return Ids.Contains(invoice.Id);
			}
		}

		private sealed class ModifierCodeMatcher
		{
			public IEnumerable<string> Codes;

			public ModifierCodeMatcher()
			{
			}

			internal bool MatchesFirstCode(ModifierDTO modifier)
			{
				// ElementAtOrDefault yields null past the end of Codes, so with two codes
				// MatchesThirdCode and MatchesFourthCode match only a modifier whose Code is null.
				return modifier.Code == Codes.ElementAtOrDefault(0);
			}

			internal bool MatchesSecondCode(ModifierDTO modifier)
			{
				return modifier.Code == Codes.ElementAtOrDefault(1);
			}

			internal bool MatchesThirdCode(ModifierDTO modifier)
			{
				return modifier.Code == Codes.ElementAtOrDefault(2);
			}

			internal bool MatchesFourthCode(ModifierDTO modifier)
			{
				return modifier.Code == Codes.ElementAtOrDefault(3);
			}
		}

		private sealed class OrderStatusFilter
		{
			public List<int> OrderIds;

			public OrderStatusFilter()
			{
			}

			internal bool IsEligible(InvoiceInsuranceDTO invoice)
			{
				// An invoice passes if its order is in OrderIds and its status is 2; otherwise it
				// passes only with status 0 or 1. For example, an unlisted order with status 2
				// fails.
				if (!OrderIds.Contains(invoice.OrderId) || invoice.JobStatus != (OrderRequisitionStatus)2)
				{
					if (invoice.JobStatus != 0)
					{
						return invoice.JobStatus == (OrderRequisitionStatus)1;
					}
				}

				return true;
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct CreateChargesStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder Builder;

			public IList<InvoiceInsuranceDTO> Invoices;

			private BillingStatusUpdate Closure;

			private TaskAwaiter Awaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int state = State;

				try
				{
					if (state != 0)
					{
						// A state other than 0 means this is the first entry, so the closure and
						// service are created once and not on resumption.
						Closure = new BillingStatusUpdate();
						Closure.orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
					}

					try
					{
						TaskAwaiter awaiter;

						if (state != 0)
						{
							Closure.orderIds = Invoices.Select(DelegateCache.InvoiceIdSelectorB ?? (DelegateCache.InvoiceIdSelectorB = new Func<InvoiceInsuranceDTO, int>(DelegateCache.Instance.GetInvoiceId3))).ToList();
							// UpdateBillingStatus runs on a thread-pool task and reads the
							// orderIds list built just above.
							awaiter = Task.Run(new Action(Closure.UpdateBillingStatus)).GetAwaiter();

							if (!awaiter.IsCompleted)
							{
								// Saving state 0 makes the next MoveNext take the resume branch;
								// since state is not negative, the finally block below keeps the
								// service alive while suspended.
								state = 0;
								State = 0;
								Awaiter = awaiter;
								Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
								return;
							}
						}
						else
						{
							awaiter = Awaiter;
							Awaiter = default(TaskAwaiter);
							state = -1;
							State = -1;
						}

						// Rethrows any exception from UpdateBillingStatus, which reaches the outer
						// catch and faults the returned task.
						awaiter.GetResult();
					}
					finally
					{
						// The service is disposed only when the machine is finishing, never while
						// it waits at the await.
						if (state < 0 && Closure.orderService != null)
						{
							((IDisposable)Closure.orderService).Dispose();
						}
					}
					Closure = null;
				}
				catch (Exception exception)
				{
					// State -2 marks the machine as finished, whether faulted or successful.
					State = -2;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				Builder.SetResult();
			}

			[System.Diagnostics.DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}

		[StructLayout(LayoutKind.Auto)]
		private struct CreateFormStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder<InsuranceBillingForm> Builder;

			public IList<InvoiceInsuranceDTO> Invoices;

			private InsuranceBillingForm Form;

			private TaskAwaiter Awaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int state = State;
				InsuranceBillingForm result;

				try
				{
					TaskAwaiter awaiter;

					if (state != 0)
					{
						// The form is built from the same invoice list that it then saves.
						Form = new InsuranceBillingForm(Invoices);
						awaiter = Form.SaveInvoicesAsync(Invoices).GetAwaiter();

						if (!awaiter.IsCompleted)
						{
							state = 0;
							State = 0;
							Awaiter = awaiter;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
							return;
						}
					}
					else
					{
						awaiter = Awaiter;
						Awaiter = default(TaskAwaiter);
						state = -1;
						State = -1;
					}

					awaiter.GetResult();
					// The result is read only after GetResult, so a failed save faults the task
					// and no form is returned.
					result = Form;
				}
				catch (Exception exception)
				{
					State = -2;
					// Clearing Form stops the completed machine from keeping the form reachable.
					Form = null;
					Builder.SetException(exception);
					return;
				}

				State = -2;
				Form = null;
				Builder.SetResult(result);
			}

			[System.Diagnostics.DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				Builder.SetStateMachine(stateMachine);
			}
		}
	}
}
