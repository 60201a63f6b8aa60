/*
 * Small nested helper classes of InsuranceBillingForm. Each holds captured values in public fields
 * (order ids, an invoice, the form or a service) and exposes one or two methods that callers use
 * as delegates, predicates or background actions. The loader classes open a service from the
 * global provider in a using block, run one query keyed by order ids and return the result.
 * BackgroundRunner and ChargeLoadState form a producer/consumer pipeline: two workers fetch
 * charges for order batches and push the lists into a bounded queue, and one consumer hands each
 * list to the form. Fields must be set before any method is called, or the method fails with a
 * NullReferenceException.
 */
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing{
	internal partial class InsuranceBillingForm:ScannerForm{
		private sealed partial class BillingIdState
		{
			/// <summary>
			/// Both services stay open for both calls and are disposed when the method returns.
			/// AddPhysicianToOrders runs before UpdatePhysicianToAllOrderTest, so the second call
			/// acts on orders that the first call has already changed.
			/// </summary>
			internal void Execute(){ using(MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService=MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>()){ using(var physicianService=MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>()){physicianService.AddPhysicianToOrders(OrderIds, DiagnosisIds); orderService.UpdatePhysicianToAllOrderTest(OrderIds); return;}}}
		}
		private sealed class DiagnosisAssignment
		{
			public System.Collections.Generic.List<int> orderIds;
			public System.Collections.Generic.List<int> diagnosisIds;
			public MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService diagnosisService;
			public DiagnosisAssignment(){ }
			/// <summary>
			/// The diagnosis service is supplied by the caller and is not disposed here, so the
			/// caller owns its lifetime.
			/// </summary>
			internal void AssignDiagnoses(){ diagnosisService.AddDiagnosisToOrder(orderIds, diagnosisIds); }
		}
		private sealed class IdFilter2
		{
			public System.Collections.Generic.List<int> ids;
			public IdFilter2(){ }
			/// <summary>
			/// Contains scans the list on each call, so filtering n invoices against m ids costs
			/// about n times m comparisons.
			/// </summary>
			internal bool MatchesId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice){ return ids.Contains(invoice.Id); }
		}
		private sealed class InvoiceSelectionUpdate
		{
			public InsuranceBillingForm form;
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices;
			public System.Predicate<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> predicate;
			public InvoiceSelectionUpdate(){ }
			/// <summary>
			/// The predicate is built on the first call and cached, so later calls reuse the same
			/// delegate instance. Steps run in order: FilterRows with the selection predicate, then
			/// AddRange of the loaded invoices, then ApplyFilters, so the filters also see the
			/// newly added rows.
			/// </summary>
			internal void ApplyInvoiceChanges(){ form.invoiceInsurances.FilterRows(this.predicate ?? (this.predicate=new System.Predicate<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO>(this.IsOrderSelected))); this.form.invoiceInsurances.AddRange(this.invoices); this.form.ApplyFilters(); }
			/// <summary>
			/// Compares the invoice's Id, not its OrderId, with the captured orderIds.
			/// </summary>
			internal bool IsOrderSelected(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice){ return this.orderIds.Contains(invoice.Id); }
		}
		private sealed class InvoiceOrderMatcher
		{
			public MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice;
			public InvoiceOrderMatcher(){ }
			/// <summary>
			/// These three matchers compare a record's OrderId with the captured invoice's OrderId.
			/// For example, with invoice.OrderId 42, only billing infos, physicians or charges
			/// whose OrderId is 42 match.
			/// </summary>
			internal bool MatchesBillingInfoOrder(MIVITIX.Core.DataTransferObjects.Billing.BillingInformations.BasicBillingInfoDTO info){ return info.OrderId==this.invoice.OrderId; }
			internal bool MatchesPhysicianOrder(MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO physician){ return physician.OrderId==this.invoice.OrderId; }
			internal bool MatchesChargeOrder(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge){ return charge.OrderId==this.invoice.OrderId; }
		}
		private sealed class InvoiceLoader
		{
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public InvoiceLoader(){ }
			/// <summary>
			/// A new InvoiceInsuranceService is created for each call and disposed after the query
			/// returns.
			/// </summary>
			internal System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> GetInvoicesByOrders(){ using(MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService invoiceInsuranceService=MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>()){ return invoiceInsuranceService.GetInvoicesDtoFromOrderView(this.orderIds);}}
		}
		private sealed class BillingInfoLoader
		{
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public BillingInfoLoader(){ }
			/// <summary>
			/// Same per-call service pattern as GetInvoicesByOrders, but returns basic billing
			/// information for the orders.
			/// </summary>
			internal System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.BillingInformations.BasicBillingInfoDTO> LoadBillingInformation(){ using(var invoiceInsuranceService=MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>()){ return invoiceInsuranceService.GetBillingInformation(this.orderIds);}}
		}
		private sealed class OrderingPhysiciansQuery
		{
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public OrderingPhysiciansQuery(){ }
			/// <summary>
			/// Looks up ordering physicians for the orders through the invoice service, which is
			/// created and disposed within this call.
			/// </summary>
			internal System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO> LoadOrderingPhysicians(){ using(var invoiceInsuranceService=MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>()){ return invoiceInsuranceService.GetOrderingPhysicianByOrderId(this.orderIds);}}
		}
		private sealed class DiagnosisLoader
		{
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public DiagnosisLoader(){ }
			/// <summary>
			/// orderIds is copied with ToList before the service opens, so a lazy sequence is
			/// enumerated once. The query result is copied into a List that the caller can modify.
			/// </summary>
			internal System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Diagnosis.DiagnosisDTO> LoadDiagnoses(){ var orders=this.orderIds.ToList(); using(var diagnosisService=MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>()){ return diagnosisService.GetDiagnosisDtoByOrders(orders).ToList();}}
		}
		private sealed class ChargeLoader
		{
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public bool manualMode;
			public ChargeLoader(){ }
			/// <summary>
			/// manualMode is passed unchanged to GetChargesManualMode along with the order ids.
			/// </summary>
			internal System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> LoadCharges(){ using(MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService invoiceInsuranceService=MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>()){ return invoiceInsuranceService.GetChargesManualMode(this.orderIds, this.manualMode);}}
		}
		private sealed class CaseOrderLoader
		{
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public CaseOrderLoader(){ }
			/// <summary>
			/// Returns case orders for the ids through a short-lived invoice service.
			/// </summary>
			internal System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO> LoadCases(){ using(MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService invoiceInsuranceService=MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>()){ return invoiceInsuranceService.GetCasesByOrderId(this.orderIds);}}
		}
		private sealed class BackgroundRunner
		{
			public InsuranceBillingForm form;
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public bool manualMode;
			public BackgroundRunner(){ }
			/// <summary>
			/// The consumer starts first so that workers never block forever on a full queue. The
			/// queue holds at most 500 pending lists, and Add waits while it is full. Two workers
			/// are started through Enumerable.Range(0, 2). CompleteAdding sits in finally so the
			/// consumer's loop ends even if a worker throws. If WaitAll throws, the exception
			/// propagates and consumer.Wait is skipped. Otherwise consumer.Wait blocks until every
			/// list has been assigned and rethrows any consumer failure as an AggregateException.
			/// </summary>
			internal void RunChargeLoad(){ var state=new ChargeLoadState(); state.owner=this; state.orderBatches=this.form.SplitIntoBatches(this.orderIds); state.chargeBatches=new System.Collections.Concurrent.BlockingCollection<IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>>(500); var consumer=Task.Run(new System.Action(state.WriteChargeBatches)); try { Task.WaitAll(Enumerable.Range(0, 2).Select(state.StartWorker).ToArray()); } finally { state.chargeBatches.CompleteAdding(); } consumer.Wait(); }
		}
		private sealed class ChargeLoadState
		{
			/// <summary>
			/// Bounded queue of charge lists produced by the workers and drained by
			/// WriteChargeBatches.
			/// </summary>
			public System.Collections.Concurrent.BlockingCollection<System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO>> chargeBatches;
			/// <summary>
			/// Batches of order ids produced by SplitIntoBatches. Each batch is taken by exactly
			/// one worker.
			/// </summary>
			public System.Collections.Concurrent.BlockingCollection<System.Collections.Generic.IEnumerable<int>> orderBatches;
			public BackgroundRunner owner;
			public System.Action workerAction;
			public ChargeLoadState(){ }
			/// <summary>
			/// Runs on a single task, so AssignChargesToInvoices is called for one chunk at a time,
			/// never concurrently with itself. The loop ends only after CompleteAdding has been
			/// called and the queue is empty.
			/// </summary>
			internal void WriteChargeBatches(){ foreach(var chunk in chargeBatches.GetConsumingEnumerable()) owner.form.AssignChargesToInvoices(chunk); }
			/// <summary>
			/// workerIndex is ignored. Both workers share one cached delegate, but each call starts
			/// its own task.
			/// </summary>
			internal System.Threading.Tasks.Task StartWorker(int workerIndex){ return System.Threading.Tasks.Task.Run(this.workerAction ?? (this.workerAction=new System.Action(this.ProcessOrderBatches))); }
			/// <summary>
			/// Workers return once orderBatches stops yielding. A blocking Add here applies
			/// back-pressure when the consumer falls behind.
			/// </summary>
			internal void ProcessOrderBatches(){ foreach(var query in orderBatches.GetConsumingEnumerable()){ var list=owner.form.GetChargesManual(query, owner.manualMode); chargeBatches.Add(list);}}
		}
		private sealed class ProgressStepper
		{
			public System.Collections.Generic.IEnumerable<int> orderIds;
			public InsuranceBillingForm form;
			public ProgressStepper(){ }
			/// <summary>
			/// Matches on the invoice Id against orderIds, like the other Id filters here.
			/// </summary>
			internal bool ContainsInvoiceId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice){ return this.orderIds.Contains(invoice.Id); }
			/// <summary>
			/// PerformStep advances the bar by its step value. Update repaints it at once instead
			/// of waiting for the message loop.
			/// </summary>
			internal void AdvanceProgress(){ this.form.progressBar.PerformStep(); this.form.progressBar.Update(); }
		}
		private sealed class ChargeInvoiceLinker
		{
			public MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice;
			public ChargeInvoiceLinker(){ }
			/// <summary>
			/// Selects charges by OrderId. LinkChargeToInvoice then points each selected charge at
			/// the captured invoice.
			/// </summary>
			internal bool MatchesChargeInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge){ return charge.OrderId==this.invoice.OrderId; }
			internal void LinkChargeToInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge){ charge.Parent=this.invoice; }
		}
		private sealed class TaskErrorHandler
		{
			public System.Threading.Tasks.Task task;
			public InsuranceBillingForm form;
			public TaskErrorHandler(){ }
			/// <summary>
			/// Logs task.Exception, which is the task's AggregateException and is null if the task
			/// did not fault, and then shows a resource-text message with the form as owner.
			/// </summary>
			internal void ShowTaskError(){ MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog(this.task.Exception, null); MessageDialogs.ShowMessage(ResourceStrings.GetString2(408708), ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", this.form); }
		}
		private sealed class IdInclusionFilter
		{
			public System.Collections.Generic.List<int> ids;
			public IdInclusionFilter(){ }
			/// <summary>
			/// Same Id-in-list check as IdFilter2.MatchesId, with the same linear Contains cost.
			/// </summary>
			internal bool IsIdIncluded(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice){ return this.ids.Contains(invoice.Id); }
		}
		private sealed class SelectedIdFilter
		{
			public System.Collections.Generic.List<int> ids;
			public SelectedIdFilter(){ }
			/// <summary>
			/// Same Id-in-list check against the captured ids.
			/// </summary>
			internal bool IsIdSelected(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice){ return this.ids.Contains(invoice.Id); }
		}
		private sealed class FilterClosure
		{
			public InsuranceBillingForm form;
			public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices;
			public FilterClosure(){ }
			/// <summary>
			/// Returns the form's save task without awaiting it, so the caller observes completion
			/// and any exceptions.
			/// </summary>
			internal System.Threading.Tasks.Task SaveInvoicesAsync(){ return this.form.SaveChangesAsync(this.invoices); }
		}
		private sealed class CountLogger
		{
			public int count;
			public CountLogger(){ }
			/// <summary>
			/// The count is inserted into the resource format string with string.Format before
			/// being written to the info log.
			/// </summary>
			internal void LogCount(){ MIVITIX.LIS.Logging.NLog.LISLogger.WriteInfoLog(string.Format(ResourceStrings.GetString2(408789), this.count)); }
		}
		private sealed class IdMatcher
		{
			public int id;
			public IdMatcher(){ }
			/// <summary>
			/// Exact match on invoice Id. At most one invoice matches when Ids are unique.
			/// </summary>
			internal bool MatchesId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice){ return invoice.Id==this.id; }
		}
		private sealed class InsuranceChargeFilter
		{
			public int invoiceId;
			public InsuranceChargeFilter(){ }
			internal bool MatchesInvoiceId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice){ return invoice.Id==this.invoiceId; }
			/// <summary>
			/// Compares the charge's OrderId with the captured invoiceId value, unlike
			/// MatchesInvoiceId, which compares invoice Id.
			/// </summary>
			internal bool MatchesChargeInvoiceId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge){ return charge.OrderId==this.invoiceId; }
		}
		private sealed class InvoiceHolder
		{
			public MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO parentInvoice;
			public InvoiceHolder(){ }
			/// <summary>
			/// Overwrites any Parent the charge already had.
			/// </summary>
			internal void SetParentInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge){ charge.Parent=this.parentInvoice; }
		}
		private sealed class InvoiceBillingContext
		{
			public MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO invoice;
			public InvoiceBillingContext(){ }
			internal bool MatchesBillingInfoOrder(MIVITIX.Core.DataTransferObjects.Billing.BillingInformations.BasicBillingInfoDTO info){ return info.OrderId==this.invoice.OrderId; }
			/// <summary>
			/// OrderId matchers used to pick the billing info and ordering physician rows for one
			/// invoice.
			/// </summary>
			internal bool MatchesPhysicianOrder(MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.OrderingPhysicianDTO physician){ return physician.OrderId==this.invoice.OrderId; }
		}
		private sealed class BillingStatusUpdate
		{
			public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService;
			public System.Collections.Generic.List<int> orderIds;
			public BillingStatusUpdate(){ }
			/// <summary>
			/// Sets every listed order to InQueueForBilling in one call. The service is the
			/// caller's and is not disposed here.
			/// </summary>
			internal void UpdateBillingStatus(){ orderService.UpdateBillingSystemStatus(BillingSystemStatus.InQueueForBilling, this.orderIds); }
		}
		private sealed class RowIndicatorContext
		{
			public DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs rowArgs;
			public RowIndicatorContext(){ }
			/// <summary>
			/// Rows that are null or not invoice DTOs, and invoices whose status is not New,
			/// Completed or Approved, leave the indicator image unchanged. Those three statuses set
			/// ImageIndex to 5.
			/// </summary>
			internal void SetRowIndicatorImage(object row){ var value=row as MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO; if(value==null) return; if(value.JobStatus==OrderRequisitionStatus.New||(value.JobStatus==OrderRequisitionStatus.Completed||value.JobStatus==OrderRequisitionStatus.Approved)) this.rowArgs.Info.ImageIndex=5; }
		}
		private sealed partial class IdFilter
		{
			/// <summary>
			/// Id sequence exposed as a public field.
			/// </summary>
			public System.Collections.Generic.IEnumerable<int> Ids;
			public IdFilter(){ }
		}
	}
}
