/*
 * Small nested helper classes, each holding a few captured values (ids, an invoice, a count, the
 * owning form) and exposing one or two instance methods that the form passes around as predicates,
 * actions or loaders. Most filter InvoiceInsuranceDTO or ChargeInsuranceDTO items by invoice id,
 * order id or patient id. Others create a service from GlobalConfiguration's provider, call one
 * operation and dispose the service. Each instance keeps its own state, and its fields must be
 * assigned before any of its methods runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing {
internal partial class InvoiceInsuranceForm : ScannerForm {
    private sealed partial class ChargeLookupState {
        /// <summary>
        /// Asks a yes/no question first. On Yes, it collects the invoice sequence numbers and
        /// starts reprocessing without awaiting, so Confirm returns before the work finishes.
        /// </summary>
        internal void Confirm() {
            if (MessageDialogs.ShowMessage(Caption, "", ResourceStrings.GetString2(411354), ResourceStrings.GetString2(98680),
                    ReviewStage.Approved, MessageBoxButtons.YesNo, ResourceStrings.GetString2(411381), Form, SwitchState.On) == DialogResult.Yes)
            {
                // The selector delegate is created once and stored in a static cache, so later
                // confirmations reuse the same instance.
                var invoiceIds = Invoices.Select(DelegateCache.InvoiceInsuranceIntSelectorCache18
                    ?? (DelegateCache.InvoiceInsuranceIntSelectorCache18 = DelegateCache.Instance.GetInvoiceSequence)).ToList();
                _ = Form.ReprocessInvoicesAsync(invoiceIds);
            }
        }
    }
    private sealed class ErrorReportContext {
        public Task task;
        public InvoiceInsuranceForm Owner;
        internal void ShowError() {
            // Task.Exception is null unless the task faulted, so this is meant to run after the
            // task has ended with an error.
            LISLogger.WriteErrorLog(task.Exception, null);
            MessageDialogs.ShowMessage(ResourceStrings.GetString2(408708), ReviewStage.Submitted, MessageBoxButtons.OK, "", Owner);
        }
    }
    private sealed class InvoiceChargeLoader {
        public InvoiceInsuranceDTO order;
        /// <summary>
        /// Compares against the captured invoice's OrderId, so order must be set before the
        /// predicate is used.
        /// </summary>
        internal bool MatchesOrder(ChargeInsuranceDTO charge) { return charge.OrderId
                == order.OrderId; }
    }
    private sealed class IdListFilter {
        public List<int> ids;
        /// <summary>
        /// List.Contains scans linearly, so filtering n invoices against m ids costs about n×m
        /// comparisons.
        /// </summary>
        internal bool ContainsId(InvoiceInsuranceDTO invoice) { return
                ids.Contains(invoice.Id); }
    }
    private sealed class CountLogger {
        public int count;
        /// <summary>
        /// The count fills the placeholder of a resource format string. For example, with count 3
        /// and a format containing {0}, the log line shows 3.
        /// </summary>
        internal void LogCount() { LISLogger.WriteInfoLog(string.Format(ResourceStrings.GetString2(408789), count)); }
    }
    private sealed class IdMatchFilter {
        public int id;
        internal bool HasId(InvoiceInsuranceDTO invoice){
            return invoice.Id ==
                id; }
    }
    /// <summary>
    /// One id is compared against two different keys: the invoice's own Id in MatchesId and the
    /// charge's OrderId in MatchesOrderId.
    /// </summary>
    private sealed class IdMatchPredicates {
        public int id;
        internal bool MatchesId(InvoiceInsuranceDTO invoice) { return invoice.Id ==
                id; }
        internal bool MatchesOrderId(ChargeInsuranceDTO charge) { return charge.OrderId == id;
            }
    }
    private sealed class ParentAssigner {
        public InvoiceInsuranceDTO parent;
        internal void SetParent(ChargeInsuranceDTO charge){ charge.Parent =
                parent; }
    }
    private sealed class FetchInsurancesClosure {
        public int invoiceId;
        /// <summary>
        /// ToList materializes the result inside the using block, so the query completes before the
        /// service is disposed.
        /// </summary>
        internal List<InvoiceInsuranceDTO> LoadInvoices(){
            using ( var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                       .Create<InvoiceInsuranceService>() )
                return service.GetInvoiceByID(invoiceId).ToList();
        }
    }
    private sealed class IdSetFilter {
        public IEnumerable<int> ids;
        internal bool ContainsId(InvoiceInsuranceDTO invoice){ return ids.Contains(invoice.Id); }
    }
    private sealed class InvoiceMapHolder {
        public InvoiceInsuranceForm Owner;
        public List<int> orderIds;
        public List<int> ids;
        /// <summary>
        /// Passes the captured order ids to the form's lock acquisition for Order under the
        /// PhysiciansToOrders area and returns whatever ids that call yields.
        /// </summary>
        internal IEnumerable<int> GetOrders() {
            return Owner.formState.AcquireLocks<Order>(orderIds,
                ConcurrenceArea.PhysiciansToOrders);
        }
        internal bool ContainsId(InvoiceInsuranceDTO invoice) { return ids.Contains(invoice.Id); }
        /// <summary>
        /// Returns the form's task directly without awaiting it, so any error surfaces to whoever
        /// awaits the result.
        /// </summary>
        internal Task<IList<InvoiceInsuranceDTO>> LoadInvoicesAsync() {
            return Owner.GetInsurancesAsync(ids);
        }
    }
    private sealed class ConcurrenceAlertClosure {
        public string message;
        public InvoiceInsuranceForm Owner;
        internal void ShowMessage() { MessageDialogs.ShowMessage(message, ReviewStage.Approved, MessageBoxButtons.OK, "", Owner); }
    }
    private sealed class RenderingProviderUpdater {
        public IEnumerable<int> ids;
        public ChargeRenderingProviderDTO provider;
        public Func<ChargeInsuranceDTO, bool> filter;
        /// <summary>
        /// Sends every captured charge id with the single provider in one call, then disposes the
        /// service.
        /// </summary>
        internal void UpdateRenderingProviders() {
            using(var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>()){
                service.UpdateRenderingProviderCharges(ids,
                            provider);
            }
        }
        internal bool ContainsId(ChargeInsuranceDTO charge){ return ids.Contains(charge.Id);
            }
    }
    private sealed class RowIndicatorContext {
        public RowIndicatorCustomDrawEventArgs args;
        /// <summary>
        /// Rows whose status is Received, Completed or OnHold get indicator image 5. Other rows,
        /// and rows that are not invoices, keep whatever ImageIndex they already had.
        /// </summary>
        internal void PaintRowIndicator(object row){
                        if (row is not InvoiceInsuranceDTO queue)
                            return;
                        if (queue.JobStatus is OrderRequisitionStatus.Received or OrderRequisitionStatus.Completed or OrderRequisitionStatus.OnHold)
                            args.Info.ImageIndex = 5;
                    }
    }
    private sealed class MissingTypeContext {
        public MissingTypes missingType;
        internal bool MatchesMissingType(InvoiceInsuranceDTO invoice){ return invoice.MissingType == missingType;
            }
    }
    private sealed class PendingJobFilter {
        public List<int> ids;
        /// <summary>
        /// An invoice matches only if its OrderId, not its Id, is in ids and its status is OnHold,
        /// Received or Completed.
        /// </summary>
        internal bool IsPending(InvoiceInsuranceDTO invoice)
                {
                    if (ids.Contains(invoice.OrderId))
                        return invoice.JobStatus
                            is OrderRequisitionStatus.OnHold or OrderRequisitionStatus.Received or OrderRequisitionStatus.Completed;
                    return false;
                }
        /// <summary>
        /// First throws InvalidOperationException when ids is empty.
        /// </summary>
        internal bool MatchesFirstId(InvoiceInsuranceDTO invoice){ return invoice.Id ==
                    ids.First(); }
    }
    private sealed class ChargeParentLinker {
        public InvoiceInsuranceDTO parent;
        internal bool MatchesOrder(ChargeInsuranceDTO charge) { return charge.OrderId == parent.OrderId
                ; }
        internal void SetParent(ChargeInsuranceDTO charge){ charge.Parent =
                    parent; }
    }
    private sealed class ModifierCodeFilter {
        public string[] codes;
        /// <summary>
        /// Enumerable.Contains on strings uses the default comparer, so matching is exact and
        /// case-sensitive.
        /// </summary>
        internal bool MatchesCode(ModifierDTO modifier) { return codes.Contains(
                    modifier.Code); }
    }
    private sealed class IdArrayFilter {
        public int[] ids;
        internal bool ContainsId(InvoiceInsuranceDTO invoice) { return
                ids.Contains(invoice.Id); }
    }
    private sealed class TagSynchronizer {
        public OrderService service;
        public List<int> ids;
        public IRelationEngine tagSource;
        internal List<int> GetTagIds() {
            // Reads the tags of the first order only, which suggests these orders are treated as
            // sharing one tag set. An empty ids list throws.
            return service.GetTags(ids.First()).ToList();
        }
        /// <summary>
        /// Writes the ids from tagSource onto every order in ids in one call.
        /// </summary>
        internal void UpdateTags(){ service.UpdateTags(ids,
                tagSource.GetIds()); }
    }
    private sealed class PhysicianAssignmentUpdater {
        public int[] ids;
        public List<int> physicianIds;
        /// <summary>
        /// Physicians are linked to the orders before the order tests are updated. Both services
        /// are disposed together when the block ends, even if either call throws.
        /// </summary>
        internal void AssignPhysician()
                        {
                            using (var service = GlobalConfiguration.Current.Services
                                       .Get<IProviderService>()
                                       .Create<OrderService>())
                            using (var physicianService = GlobalConfiguration.Current.Services
                                       .Get<IProviderService>()
                                       .Create<PhysicianService>())
                            {
                                physicianService.AddPhysicianToOrders(ids, physicianIds);
                                service.UpdatePhysicianToAllOrderTest(ids);
                            }
                        }
    }
    private sealed class InsuranceContext {
        public int[] ids;
        /// <summary>
        /// Matches on the invoice's PatientID rather than its Id, so ids here holds patient ids.
        /// </summary>
        internal bool MatchesPatient(InvoiceInsuranceDTO invoice) { return
                    ids.Contains(invoice.PatientID); }
    }
}
}
