/*
 * Helper objects for the invoice charge editor. Small accessors read or set fields on invoice and
 * charge DTOs, and each has the shape of a predicate, selector or action. Small classes hold the
 * values that one service call or filter needs, and each method reads only those fields, so the
 * fields must be set before the call. The service calls create a service through
 * GlobalConfiguration and dispose it when the call returns. ChargeProcessingPipeline runs two
 * producer tasks that fill a bounded queue of charge batches, while one consumer passes each batch
 * to the editor's ApplyPatientCharges.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            internal IEnumerable<ChargeClientPatientDTO> GetChargesOrEmpty(InvoiceClientPatientDTO invoice)
            {
                // The null-coalescing fallback lets callers enumerate without checking for null,
                // but the invoice itself must not be null or reading Charges throws.
                return invoice.Charges ?? Enumerable.Empty<ChargeClientPatientDTO>();
            }

            internal bool HasCharge(ChargeClientPatientDTO charge)
            {
                // Tests only for null. A voided charge still passes, unlike IsActiveCharge.
                return charge != null;
            }

            internal bool HasCharges(InvoiceClientPatientDTO invoice)
            {
                // The && short-circuits, so a null invoice gives false without reading Charges.
                return invoice != null && invoice.Charges != null;
            }

            internal IEnumerable<ChargeClientPatientDTO> SelectCharges(InvoiceClientPatientDTO invoice)
            {
                // Can return null when Charges is unset, unlike GetChargesOrEmpty. Enumerating the
                // result then throws, so pair it with a HasCharges-style check.
                return invoice.Charges;
            }

            internal bool HasChargeCollection(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetCharges(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool IsActiveCharge(ChargeClientPatientDTO charge)
            {
                // A null charge counts as inactive. Every status other than Voided counts as
                // active, Pending included.
                return charge != null && charge.ChargeStatus != BillingChargeStatus.Voided;
            }

            internal decimal GetChargeAmount(ChargeClientPatientDTO charge)
            {
                return charge.Amount;
            }

            internal int GetChargeOrderId(ChargeClientPatientDTO charge)
            {
                return charge.OrderId;
            }

            internal bool HasBillingStatus4(ChargeClientPatientDTO charge)
            {
                // For a non-null charge this is the exact opposite of IsActiveCharge. Unlike it,
                // this throws on null.
                return charge.ChargeStatus == BillingChargeStatus.Voided;
            }

            internal bool HasBillingStatus1(ChargeClientPatientDTO charge)
            {
                return charge.ChargeStatus == BillingChargeStatus.Pending;
            }

            internal int GetPatientId(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetInvoiceRecordId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetChargeList(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal bool HasChargeType32(ChargeClientPatientDTO charge)
            {
                return charge.ChargeType == BillingCharge.TravelFee;
            }

            internal int GetChargeId(ChargeClientPatientDTO charge)
            {
                return charge.ChargeId;
            }

            internal int GetPatientIdValue(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceLookupId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal ClientKey<int> CreateClientReference(InvoiceClientPatientDTO invoice)
            {
                // Builds a new ClientKey<int> from ClientId on each call, so two calls never
                // return the same instance.
                return new ClientKey<int>(invoice.ClientId);
            }

            internal int GetPatientIdentifier(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientID;
            }

            internal int GetInvoiceRowId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal int GetChargeRecordId(ChargeClientPatientDTO charge)
            {
                return charge.Id;
            }

            internal int GetChargeOrderNumber(ChargeClientPatientDTO charge)
            {
                return charge.OrderId;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetChargeCollection(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetChargeEnumerable(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal void MarkOrderJobQueued(InvoiceClientPatientDTO invoice)
            {
                // Mutates the invoice in place. ResetOrderJobStatus sets the same Queued value.
                invoice.OrderJobStatus = OrderRequisitionStatus.Queued;
            }

            internal bool HasChargesLoaded(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges != null;
            }

            internal IEnumerable<ChargeClientPatientDTO> GetChargeItems(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges;
            }

            internal int GetInvoiceBaseId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            internal string GetCaseCode(CaseOrderDTO caseOrder)
            {
                return caseOrder.CaseCode;
            }

            internal string GetCaseCodeValue(CaseOrderDTO caseOrder)
            {
                return caseOrder.CaseCode;
            }

            internal bool IsOrderJobNotCompleted(InvoiceClientPatientDTO invoice)
            {
                // True for every status except Completed, so a Queued invoice also returns true.
                return invoice.OrderJobStatus != OrderRequisitionStatus.Completed;
            }

            internal IEnumerable<int> PassThroughIds(IEnumerable<int> ids)
            {
                // Returns the same sequence object with no copy. A deferred LINQ query stays
                // deferred and runs again each time it is enumerated.
                return ids;
            }

            internal int GetChargeOrderIdentifier(ChargeClientPatientDTO charge)
            {
                return charge.OrderId;
            }

            internal bool ShouldLoadCharges(InvoiceClientPatientDTO invoice)
            {
                // Negates the flag, so it is true while LoadCharges is false. Once
                // RequestChargeLoad sets the flag, this returns false.
                return !invoice.LoadCharges;
            }

            internal void RequestChargeLoad(InvoiceClientPatientDTO invoice)
            {
                invoice.LoadCharges = true;
            }

            internal void ResetOrderJobStatus(InvoiceClientPatientDTO invoice)
            {
                invoice.OrderJobStatus = OrderRequisitionStatus.Queued;
            }
        }

        /// <summary>
        /// The two methods use separate fields. ApplyChargeStatus needs ChargeProvider, ChargeIds
        /// and TargetStatus, and ApplyBulkBillingStatus needs OrderService and OrderIds. A field
        /// left null throws when its method runs.
        /// </summary>
        private sealed class ChargeStatusClosure
        {
            public ChargeService ChargeProvider;
            public List<int> ChargeIds;
            public BillingChargeStatus TargetStatus;
            public BillingOrderService OrderService;
            public List<int> OrderIds;

            internal void ApplyChargeStatus()
            {
                ChargeProvider.UpdateStatus(ChargeIds, TargetStatus);
            }

            internal void ApplyBulkBillingStatus()
            {
                OrderService.BulkUpdateBillingStatus(OrderIds);
            }
        }

        /// <summary>
        /// Both save methods send the same OrderCharges list, each to its own service. Only
        /// SaveOrderCharges also sends OrderChargeIds.
        /// </summary>
        private sealed class OrderChargeUpdate
        {
            public List<int> OrderChargeIds;
            public List<ChargeClientPatientDTO> OrderCharges;

            internal void SaveOrderCharges()
            {
                // The service is created for this one call, and the using block disposes it even
                // if UpdateOrderCharges throws.
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
                {
                    service.UpdateOrderCharges(OrderChargeIds, OrderCharges);
                }
            }

            internal void SaveModifierCharges()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierChargeServices>())
                {
                    service.UpdateModifierCharges(OrderCharges);
                }
            }
        }

        private sealed class DiagnosisAssignment
        {
            public List<int> DiagnosisIds;
            public List<int> TargetOrderIds;
            public DiagnosisService DiagnosisOperations;

            internal void AssignDiagnosesToOrders()
            {
                // The target order ids come first and the diagnosis ids second, matching the order
                // of AddDiagnosisToOrder's parameters.
                DiagnosisOperations.AddDiagnosisToOrder(TargetOrderIds, DiagnosisIds);
            }
        }

        private sealed class InvoiceIdFilter
        {
            public List<int> FilterIds;

            internal bool ContainsInvoiceId(InvoiceClientPatientDTO invoice)
            {
                // List.Contains scans the list, so each call costs time in proportion to
                // FilterIds. A null list throws.
                return FilterIds.Contains(invoice.Id);
            }
        }

        private sealed class InvoiceIdContext
        {
            public List<int> AllowedIds;

            internal bool IsAllowedInvoice(InvoiceClientPatientDTO invoice)
            {
                return AllowedIds.Contains(invoice.Id);
            }
        }

        private sealed class AttachInvoicesClosure
        {
            /// <summary>
            /// Owner gives access to the editor's private invoices, grids and RefreshInvoiceView.
            /// RemovalIds is the set used to filter the existing rows, and Invoices is added
            /// afterwards.
            /// </summary>
            public InvoiceChargeEditor Owner;
            public IEnumerable<int> RemovalIds;
            public IList<InvoiceClientPatientDTO> Invoices;

            internal void RemoveSelectedInvoices()
            {
                // FilterRows runs before AddRange, so the removal test sees only the rows already
                // present, not the incoming Invoices. The grid selection and charge grid are
                // cleared after the refresh.
                Owner.invoices.FilterRows(IsInRemovalIds);
                Owner.invoices.AddRange(Invoices);
                Owner.RefreshInvoiceView();
                Owner.invoiceGrid.UnSelectAllRow();
                Owner.chargeGrid.Clear();
            }

            internal bool IsInRemovalIds(InvoiceClientPatientDTO invoice)
            {
                // RemovalIds is an IEnumerable, so Contains enumerates it again for every invoice
                // tested. If it is a deferred query, the query runs again each time.
                return RemovalIds.Contains(invoice.Id);
            }
        }

        private sealed class SameOrderFilter
        {
            public InvoiceClientPatientDTO AnchorInvoice;

            internal bool HasSameOrder(ChargeClientPatientDTO charge)
            {
                // Matches on OrderId only. With an anchor invoice whose OrderId is 7, only charges
                // with OrderId 7 pass.
                return charge.OrderId == AnchorInvoice.OrderId;
            }
        }

        private sealed class GetInvoicesClosure
        {
            public IEnumerable<int> LookupIds;

            internal IList<InvoiceClientPatientDTO> FetchPatientInvoices()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    // The list is returned from inside the using block. The service is disposed
                    // after GetPatientInvoices returns, before the caller receives the list.
                    return service.GetPatientInvoices(LookupIds);
                }
            }
        }

        private sealed class ChargeFetch
        {
            public IEnumerable<int> LookupIds;
            public bool IncludeCharges;

            internal IList<ChargeClientPatientDTO> FetchPatientCharges()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    // IncludeCharges is passed straight through to GetPatientCharges as its second
                    // argument.
                    return service.GetPatientCharges(LookupIds, IncludeCharges);
                }
            }
        }

        private sealed class CaseOrderFetch
        {
            public IEnumerable<int> LookupIds;

            internal IList<CaseOrderDTO> FetchCaseOrders()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
                {
                    // Looks up cases by order id, so LookupIds here holds order ids for
                    // InvoiceInsuranceService.
                    return service.GetCasesByOrderId(LookupIds);
                }
            }
        }

        private sealed class ChargeProcessingPipeline
        {
            public InvoiceChargeEditor Owner;
            public IEnumerable<int> LookupIds;
            /// <summary>
            /// Set by the creator of the pipeline. RunChargePipeline does not read it.
            /// </summary>
            public bool ShouldRefresh;

            internal void RunChargePipeline()
            {
                // The worker's Owner is this pipeline, not the editor, so the worker reaches the
                // editor through Owner.Owner.
                var worker = new ChargeQueueWorker
                {
                    Owner = this,
                    InputQueue = Owner.SplitIntoBatches(LookupIds),
                    ChargeBatches = new BlockingCollection<IList<ChargeClientPatientDTO>>(500)
                };

                // The consumer starts before the producers, so it drains batches while they are
                // added. With the capacity of 500, producers block once 500 batches are waiting.
                var consumer = Task.Run(new Action(worker.ConsumeChargeBatches));
                try
                {
                    // Range(0, 2) yields 0 and 1, so two producer tasks run ConsumeInputQueue at
                    // the same time. If either task faults, WaitAll throws an AggregateException
                    // once both have ended.
                    Task.WaitAll(Enumerable.Range(0, 2).Select(worker.StartProducerTask).ToArray());
                }
                finally
                {
                    // CompleteAdding sits in finally so the consumer's enumeration ends even when
                    // a producer fails. Without it, the consumer would wait forever for more
                    // batches.
                    worker.ChargeBatches.CompleteAdding();
                }
                // Blocks until every queued batch has been applied. If WaitAll threw, this line is
                // skipped and the exception propagates while the consumer drains the rest on its
                // own.
                consumer.Wait();
            }
        }

        private sealed partial class ChargeQueueWorker
        {
            /// <summary>
            /// Shared by both producer tasks and the single consumer. BlockingCollection makes the
            /// concurrent adds and takes thread-safe.
            /// </summary>
            public BlockingCollection<IList<ChargeClientPatientDTO>> ChargeBatches;
            public BlockingCollection<IEnumerable<int>> InputQueue;
            public ChargeProcessingPipeline Owner;

            internal void ConsumeChargeBatches()
            {
                // GetConsumingEnumerable blocks until a batch arrives or adding is complete. There
                // is only one consumer, so ApplyPatientCharges never runs for two batches at once.
                foreach (var batch in ChargeBatches.GetConsumingEnumerable())
                {
                    Owner.Owner.ApplyPatientCharges(batch);
                }
            }

            internal Task StartProducerTask(int index)
            {
                // The index only counts the tasks started. Each task runs the same
                // ConsumeInputQueue over the shared InputQueue.
                return Task.Run(new Action(ConsumeInputQueue));
            }
        }
    }
}
