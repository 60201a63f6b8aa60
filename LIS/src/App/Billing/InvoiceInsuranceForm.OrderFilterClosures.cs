/*
 * These nested helpers of InvoiceInsuranceForm each hold a few captured values, such as order ids,
 * an invoice or a status, and expose methods that are passed around as delegates. Loaders create a
 * service through the provider service, fetch DTOs for a set of order ids and dispose the service.
 * Predicates match DTOs to an invoice by order id. Lock helpers work on formState in the
 * OrderedTest area. ChargeInsurancePipeline runs two producer tasks that fetch charges per batch
 * of order ids while one consumer task applies each result to the form. Every field must be set
 * before a method runs, and none is checked for null.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Interfaces.ABSciex;
using MIVITIX.LIS.Messaging;

namespace App.Billing {
	internal partial class InvoiceInsuranceForm : ScannerForm {
		private sealed partial class ChargeIdBuffer {
			/// <summary>
			/// Matches on the invoice's Id, not its OrderId, against InvoiceIds.
			/// </summary>
			internal bool IsSelectedInvoice(InvoiceInsuranceDTO invoice) {
				return InvoiceIds.Contains(invoice.Id);
			}

		}

		/// <summary>
		/// Bundles the service, the invoices to check and the order ids that are left out of the
		/// check.
		/// </summary>
		private sealed class MissingInfoChecker {
			public InvoiceInsuranceService InsuranceInvoiceService;
			public IEnumerable<InvoiceInsuranceDTO> Invoices;
			public List<int> ExcludedOrderIds;

			internal List<RequiredResultDTO> LoadMissingInfo() {
				return InsuranceInvoiceService.CheckMissingInfo(Invoices);
			}

			/// <summary>
			/// An empty exclusion list lets every invoice pass. Otherwise an invoice passes only
			/// when its OrderId is absent. With ExcludedOrderIds {7}, OrderId 7 gives false and 8
			/// gives true.
			/// </summary>
			internal bool IsNotExcludedOrder(InvoiceInsuranceDTO invoice) {
				return !System.Linq.Enumerable.Any<int>(ExcludedOrderIds) || !ExcludedOrderIds.Contains(invoice.OrderId);
			}
		}

		private sealed class BatchRunClosure {
			public IEnumerable<int> OrderIds;

			/// <summary>
			/// The ChargeService lives only for this call, and the using block disposes it even
			/// when CreateChargeBySp throws.
			/// </summary>
			internal void CreateCharges() {
				using (ChargeService chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>()) {
					chargeService.CreateChargeBySp(OrderIds);
				}
			}

		}

		private sealed class OrderIdsLoader {
			public InvoiceInsuranceForm Form;
			public List<int> OrderIds;

			/// <summary>
			/// Locks the orders in the OrderedTest area through formState and returns the id
			/// sequence that AcquireLocks hands back.
			/// </summary>
			internal IEnumerable<int> LoadOrderIds() {
				return Form.formState.AcquireLocks<Order>(OrderIds, ConcurrenceArea.OrderedTest);
			}
		}

		private sealed class OrderNameLookup {
			public InvoiceInsuranceForm Form;
			public IEnumerable<int> OrderIds;

			/// <summary>
			/// Returns the owner map that formState reports for the OrderedTest locks on OrderIds,
			/// keyed by order id.
			/// </summary>
			internal Dictionary<int, string> BuildOrderNames() {
				return Form.formState.GetLockOwners<Order>(OrderIds, ConcurrenceArea.OrderedTest);
			}
		}

		private sealed class OrderRefresher {
			public InvoiceInsuranceForm Form;
			public IEnumerable<int> OrderIds;

			/// <summary>
			/// Only releases the OrderedTest locks on OrderIds; this pairs with the AcquireLocks
			/// calls in OrderIdsLoader and FilterClosure.
			/// </summary>
			internal void RefreshOrders() {
				Form.formState.ReleaseLocks<Order>(OrderIds, ConcurrenceArea.OrderedTest);
			}
		}

		private sealed class FilterClosure {
			public InvoiceInsuranceForm Form;
			public List<int> OrderIds;
			public IEnumerable<int> SelectedOrderIds;
			public IList<InvoiceInsuranceDTO> Invoices;
			public Predicate<InvoiceInsuranceDTO> InvoiceMatchPredicate;

			internal IEnumerable<int> GetOrderIds() {
				return Form.formState.AcquireLocks<Order>(OrderIds, ConcurrenceArea.OrderedTest);
			}

			internal void ResetSelection() {
				// The IsSelected delegate is created once and cached in InvoiceMatchPredicate, so
				// repeated calls reuse it. After the filter, Invoices are added, the form reloads,
				// chargeGrid selection is cleared and invoiceGrid is emptied, in that order.
				Form.invoiceInsurances.FilterRows(InvoiceMatchPredicate ?? (InvoiceMatchPredicate = new Predicate<InvoiceInsuranceDTO>(IsSelected)));
				Form.invoiceInsurances.AddRange(Invoices);
				Form.ReloadAll();
				Form.chargeGrid.UnSelectAllRow();
				Form.invoiceGrid.Clear();
			}

			/// <summary>
			/// Matches invoice.Id, not OrderId, against SelectedOrderIds. Contains on a plain
			/// IEnumerable may walk the whole sequence on every call.
			/// </summary>
			internal bool IsSelected(InvoiceInsuranceDTO invoice) {
				return System.Linq.Enumerable.Contains<int>(SelectedOrderIds, invoice.Id);
			}

		}

		/// <summary>
		/// Each predicate is true when the item's OrderId equals Invoice.OrderId. This suits
		/// searches over per-order lists for one invoice.
		/// </summary>
		private sealed class InvoiceScope {
			public InvoiceInsuranceDTO Invoice;

			internal bool IsSameCaseOrder(CaseOrderDTO caseOrder) {
				return (caseOrder.OrderId == Invoice.OrderId);
			}

			internal bool IsSameCaseOrderEntry(CaseOrderDTO caseOrder) {
				return (caseOrder.OrderId == Invoice.OrderId);
			}

			internal bool IsSameBillingInfo(BasicBillingInfoDTO billingInfo) {
				return (billingInfo.OrderId == Invoice.OrderId);
			}

			internal bool IsSameCanceledTest(OrderCanceledTestDTO canceledTest) {
				return (canceledTest.OrderId == Invoice.OrderId);
			}

			internal bool IsSamePhysician(OrderingPhysicianDTO physician) {
				return (physician.OrderId == Invoice.OrderId);
			}

			internal bool IsSameCharge(ChargeInsuranceDTO charge) {
				return (charge.OrderId == Invoice.OrderId);
			}
		}

		/// <summary>
		/// Same OrderId-equality tests as InvoiceScope, kept as a separate set of predicates.
		/// </summary>
		private sealed class InvoiceOrderPredicates {
			public InvoiceInsuranceDTO Invoice;

			internal bool IsCaseOrderLinked(CaseOrderDTO caseOrder) {
				return (caseOrder.OrderId == Invoice.OrderId);
			}

			internal bool IsCaseOrderReferenced(CaseOrderDTO caseOrder) {
				return (caseOrder.OrderId == Invoice.OrderId);
			}

			internal bool IsBillingInfoLinked(BasicBillingInfoDTO billingInfo) {
				return (billingInfo.OrderId == Invoice.OrderId);
			}

			internal bool IsPhysicianLinked(OrderingPhysicianDTO physician) {
				return (physician.OrderId == Invoice.OrderId);
			}

			internal bool IsCanceledTestLinked(OrderCanceledTestDTO canceledTest) {
				return (canceledTest.OrderId == Invoice.OrderId);
			}
		}

		private sealed class ApplyStatusClosure {
			public OrderRequisitionStatus Status;

			/// <summary>
			/// Overwrites JobStatus with the captured Status on each invoice it receives.
			/// </summary>
			internal void ApplyStatus(InvoiceInsuranceDTO invoice) {
				invoice.JobStatus = Status;
			}
		}

		private sealed class InvoicesFromOrderLoader {
			public IEnumerable<int> OrderIds;

			internal IList<InvoiceInsuranceDTO> LoadInvoices() {
				// The list is returned from inside the using block, so the service is disposed
				// only after the call has produced its result.
				using (IInsuranceInvoiceServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>()) {
					return service.GetInvoicesDtoFromOrderView(OrderIds);
				}
			}

		}

		private sealed class BillingInfoLoader {
			public IEnumerable<int> OrderIds;

			internal IList<BasicBillingInfoDTO> LoadBillingInfo() {
				// Same per-call service pattern, fetching basic billing information for the
				// orders.
				using (IInsuranceInvoiceServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>()) {
					return service.GetBillingInformation(OrderIds);
				}
			}

		}

		private sealed class CanceledTestsLoader {
			public IEnumerable<int> OrderIds;

			internal IList<OrderCanceledTestDTO> LoadCanceledTests() {
				// Uses the order service rather than the invoice service to read canceled tests
				// per order.
				using (IOrderServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>()) {
					return service.GetOrderCanceledTests(OrderIds);
				}
			}

		}

		private sealed class OrderingPhysiciansLoader {
			public IEnumerable<int> OrderIds;

			internal IList<OrderingPhysicianDTO> LoadOrderingPhysicians() {
				// Fetches the ordering physicians for the orders through a short-lived invoice
				// service.
				using (IInsuranceInvoiceServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>()) {
					return service.GetOrderingPhysicianByOrderId(OrderIds);
				}
			}

		}

		private sealed class ChargeFetchClosure {
			public IEnumerable<int> OrderIds;
			public bool IncludeInactive;

			internal IList<ChargeInsuranceDTO> LoadInsuranceCharges() {
				// IncludeInactive is passed straight to the service to decide whether inactive
				// charges come back.
				using (IInsuranceInvoiceServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>()) {
					return service.GetInsuranceCharges(OrderIds, IncludeInactive);
				}
			}
		}

		private sealed class CaseOrderFetchClosure {
			public IEnumerable<int> OrderIds;

			internal IList<CaseOrderDTO> LoadCases() {
				// Fetches case orders for the given orders, then disposes the service.
				using (IInsuranceInvoiceServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>()) {
					return service.GetCasesByOrderId(OrderIds);
				}
			}

		}

		private sealed class ChargeInsurancePipeline {
			public InvoiceInsuranceForm Form;
			public IEnumerable<int> OrderIds;
			public bool IncludeInactive;

			internal void RunPipeline() {
				PipelineState state = new PipelineState();
				state.Pipeline = this;
				// Workers keep taking batches until this collection is marked complete and empty,
				// so SplitIntoBatches must hand over a completed collection or the workers never
				// finish.
				state.OrderIdBatches = Form.SplitIntoBatches(OrderIds);
				// Bounded at 500: a worker's Add blocks once 500 fetched charge lists are waiting
				// to be applied.
				state.ChargeBatches = new BlockingCollection<IList<ChargeInsuranceDTO>>(500);
				// The consumer starts before the producers, so producers block only when the bound
				// is reached.
				Task consumer = Task.Run(new Action(state.ConsumeBatches));
				try
				{
					// Range(0, 2) yields 0 and 1, which makes two workers. StartOrderWorker
					// ignores the index.
					Task.WaitAll(Enumerable.Range(0, 2).Select(new Func<int, Task>(state.StartOrderWorker)).ToArray());
				}
				finally
				{
					// CompleteAdding runs in finally so that the consumer's loop ends even if a
					// worker fails. Without it, consumer.Wait would never return. A worker failure
					// still surfaces from WaitAll as an AggregateException.
					state.ChargeBatches.CompleteAdding();
				}
				// Blocks until every fetched charge list has been applied.
				consumer.Wait();
			}
		}

		private sealed class PipelineState {
			public BlockingCollection<IList<ChargeInsuranceDTO>> ChargeBatches;
			public BlockingCollection<IEnumerable<int>> OrderIdBatches;
			public InvoiceInsuranceForm.ChargeInsurancePipeline Pipeline;
			public Action ConsumeAction;

			internal void ConsumeBatches() {
				// ApplyCharges runs on the consumer's pool task, one list at a time.
				foreach (IList<ChargeInsuranceDTO> c in ChargeBatches.GetConsumingEnumerable()) {
					Pipeline.Form.ApplyCharges(c);
				}
			}

			internal Task StartOrderWorker(int workerIndex) {
				// Both workers share the same cached ProduceCharges delegate and draw from the
				// same queue.
				return Task.Run(ConsumeAction ?? (ConsumeAction = new Action(ProduceCharges)));
			}

			internal void ProduceCharges() {
				// Each batch goes to exactly one worker. Because the two run concurrently, charge
				// lists reach ChargeBatches in no fixed order.
				foreach (IEnumerable<int> enumerable in OrderIdBatches.GetConsumingEnumerable()) {
					IList<ChargeInsuranceDTO> charges = Pipeline.Form.FetchCharges(enumerable, Pipeline.IncludeInactive);
					ChargeBatches.Add(charges);
				}
			}
		}

		private sealed class ApplyChargesClosure {
			public IEnumerable<int> OrderIds;
			public InvoiceInsuranceForm Form;

			/// <summary>
			/// Compares invoice.Id with the captured OrderIds.
			/// </summary>
			internal bool IsInSelectedIds(InvoiceInsuranceDTO invoice) {
				return System.Linq.Enumerable.Contains<int>(this.OrderIds, invoice.Id);
			}

			/// <summary>
			/// PerformStep advances the bar, and Update repaints it at once instead of waiting for
			/// the message loop.
			/// </summary>
			internal void AdvanceProgress() {
				Form.progressBar.PerformStep();
				Form.progressBar.Update();
			}
		}

		private sealed class ChargeParentAssigner {
			public InvoiceInsuranceDTO Invoice;

			/// <summary>
			/// Used with AssignParent: charges whose OrderId matches the invoice are then given
			/// that invoice as Parent.
			/// </summary>
			internal bool IsChargeOfInvoice(ChargeInsuranceDTO charge) {
				return charge.OrderId == Invoice.OrderId;
			}

			internal void AssignParent(ChargeInsuranceDTO charge) {
				charge.Parent = Invoice;
			}
		}

		private sealed partial class ChargeLookupState {
			public InvoiceInsuranceForm Form;
			public List<int> OrderIds;
			public List<int> AllowedIds;
			public string Caption;
			public List<InvoiceInsuranceDTO> Invoices;

			/// <summary>
			/// Returns the order ids that FetchOrderIdsWithPatientCharges reports for OrderIds.
			/// </summary>
			internal List<int> LoadChargeIdsForOrders() {
				return Form.FetchOrderIdsWithPatientCharges(this.OrderIds);
			}

			/// <summary>
			/// True only when the invoice's Id is in AllowedIds.
			/// </summary>
			internal bool IsAllowedInvoice(InvoiceInsuranceDTO invoice) {
				return AllowedIds.Contains(invoice.Id);
			}
		}

	}

}
