/*
 * Nested helpers for InvoiceForm3 each hold the arguments for one unit of work: a service call, an
 * invoice or charge predicate, or a small UI update, exposed as a method the form can pass to a
 * task or a LINQ query. Each service-call helper obtains a service from the global provider, makes
 * one call and disposes the service when the call returns. The charge pipeline runs from
 * ChargeSubmissionRunner into BatchPipeline. Two workers take order-id batches, fetch the charges
 * for each batch and queue them in a bounded collection, and one consumer drains that collection
 * into the owner's AssignCharges.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class InvoiceForm3
    {
        /// <summary>
        /// Captures the order ids for one patient-invoice fetch; the service lives only for the
        /// duration of the call.
        /// </summary>
        private sealed class LoadInvoicesClosure
        {
            public IEnumerable<int> OrderIds;

            internal IList<InvoiceClientPatientDTO> FetchInvoices()
            {
                using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    return service.GetPatientInvoices(OrderIds);
                }
            }
        }

        private sealed class LoadCanceledTestsClosure
        {
            public IEnumerable<int> OrderIds;

            internal IList<OrderCanceledTestDTO> FetchCanceledTests()
            {
                using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    return service.GetOrderCanceledTests(OrderIds);
                }
            }
        }

        private sealed class GetOrderStatusClosure
        {
            public int OrderId;

            internal OrderRequisitionStatus FetchOrderStatus()
            {
                using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    return service.GetOrderStatusJob(OrderId);
                }
            }
        }

        /// <summary>
        /// IncludeZeroCharges is passed through unchanged, so the service decides whether
        /// zero-amount charges are returned.
        /// </summary>
        private sealed class ChargeLoader
        {
            public IEnumerable<int> OrderIds;
            public bool IncludeZeroCharges;

            internal IList<ChargeClientPatientDTO> FetchPatientCharges()
            {
                using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    return service.GetPatientCharges(OrderIds, IncludeZeroCharges);
                }
            }
        }

        private sealed class CaseOrderLoader
        {
            public IEnumerable<int> OrderIds;

            internal IList<CaseOrderDTO> FetchCasesByOrder()
            {
                using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>())
                {
                    return service.GetCasesByOrderId(OrderIds);
                }
            }
        }

        /// <summary>
        /// Coordinates the whole charge load: it returns only after every fetched batch has been
        /// handed to AssignCharges, or it throws if a worker faults.
        /// </summary>
        private sealed class ChargeSubmissionRunner
        {
            public InvoiceForm3 Owner;
            public IEnumerable<int> OrderIds;
            public bool IncludeZeroCharges;

            internal void RunChargeBatches()
            {
                var pipeline = new BatchPipeline();
                pipeline.Runner = this;
                // The workers finish only when this collection is marked complete for adding and
                // is empty. If it is never completed, WaitAll below does not return.
                pipeline.OrderIdBatches = Owner.SplitIntoBatches(OrderIds);
                // Bounded at 500 charge lists, so a worker's Add blocks while 500 fetched batches
                // are still waiting for the consumer.
                pipeline.ChargeBatches = new BlockingCollection<IList<ChargeClientPatientDTO>>(500);

                // The consumer starts before the workers so that it can drain the bounded queue as
                // soon as items arrive.
                var consumer = Task.Run(() => pipeline.ConsumeChargeBatches());

                try
                {
                    // Range(0, 2) yields indices 0 and 1, so StartBatchWorker starts two
                    // concurrent workers that share the same source of order-id batches.
                    Task.WaitAll(Enumerable.Range(0, 2).Select(pipeline.StartBatchWorker).ToArray());
                }
                finally
                {
                    // This runs in finally so that the consumer's loop ends even when a worker
                    // faults; without it consumer.Wait would block forever. On a fault, the
                    // AggregateException from WaitAll propagates after this line, and the wait for
                    // the consumer is skipped.
                    pipeline.ChargeBatches.CompleteAdding();
                }
                // Waiting here means every queued batch has been assigned before RunChargeBatches
                // returns.
                consumer.Wait();
            }
        }

        private sealed class BatchPipeline
        {
            public BlockingCollection<IList<ChargeClientPatientDTO>> ChargeBatches;
            public BlockingCollection<IEnumerable<int>> OrderIdBatches;
            public ChargeSubmissionRunner Runner;

            /// <summary>
            /// There is a single consumer, so AssignCharges runs one batch at a time. Batches
            /// arrive in the order the two workers finish them, which need not match the input
            /// batch order.
            /// </summary>
            internal void ConsumeChargeBatches()
            {
                foreach (var chargeBatch in ChargeBatches.GetConsumingEnumerable())
                {
                    Runner.Owner.AssignCharges(chargeBatch);
                }
            }

            /// <summary>
            /// workerIndex is not used; every worker runs the same loop.
            /// </summary>
            internal Task StartBatchWorker(int workerIndex)
            {
                return Task.Run(() => ConvertOrderIdBatches());
            }

            /// <summary>
            /// Both workers read the shared collection, and each order-id batch is taken by exactly
            /// one of them. A batch of ids produces one list of charges, so the output holds as
            /// many lists as there are input batches.
            /// </summary>
            internal void ConvertOrderIdBatches()
            {
                foreach (var orderIdBatch in OrderIdBatches.GetConsumingEnumerable())
                {
                    var charges = Runner.Owner.FetchPatientCharges(orderIdBatch, Runner.IncludeZeroCharges);
                    ChargeBatches.Add(charges);
                }
            }
        }

        private sealed class AssignChargesClosure
        {
            public IEnumerable<int> OrderIds;
            public InvoiceForm3 Owner;

            /// <summary>
            /// This compares invoice.Id, not invoice.OrderId, against the captured order ids.
            /// </summary>
            internal bool MatchesOrderIds(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }

            internal void AdvanceProgress()
            {
                // Update forces an immediate repaint after the step, so the progress bar advances
                // visibly while the caller keeps working.
                Owner.progressBar.PerformStep();
                Owner.progressBar.Update();
            }
        }

        private sealed class InvoiceChargeItem
        {
            public InvoiceClientPatientDTO Invoice;

            /// <summary>
            /// Links charges to an invoice by order: a charge matches when its OrderId equals the
            /// invoice's OrderId, and AssignParent then points the charge back to that invoice.
            /// </summary>
            internal bool MatchesOrder(ChargeClientPatientDTO charge)
            {
                return charge.OrderId == Invoice.OrderId;
            }

            internal void AssignParent(ChargeClientPatientDTO charge)
            {
                charge.Parent = Invoice;
            }
        }

        private sealed class ErrorReporter
        {
            public Task FaultedTask;
            public InvoiceForm3 Owner;

            /// <summary>
            /// Logs the task's exception first and then shows a localized message with the form as
            /// owner. Task.Exception is null unless the task faulted.
            /// </summary>
            internal void ShowFailure()
            {
                LISLogger.WriteErrorLog(FaultedTask.Exception, null);
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(408708), ReviewStage.Submitted, MessageBoxButtons.OK, "", Owner);
            }
        }

        private sealed class PatientIdListFilter
        {
            public IList<int> OrderIds;

            /// <summary>
            /// Linear List.Contains makes filtering n invoices against m ids cost about n times m
            /// comparisons.
            /// </summary>
            internal bool MatchesPatientInvoice(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        private sealed class IdListFilter
        {
            public List<int> Ids;

            internal bool MatchesId(InvoiceClientPatientDTO invoice)
            {
                return Ids.Contains(invoice.Id);
            }
        }

        private sealed class InvoiceLoader
        {
            public int PatientId;

            /// <summary>
            /// ToList runs inside the using block, so the sequence is fully enumerated before the
            /// service is disposed.
            /// </summary>
            internal List<InvoiceClientPatientDTO> LoadPatientInvoiceList()
            {
                using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    return service.GetPatientInvoice(PatientId).ToList();
                }
            }
        }

        private sealed class OrderIdFilter
        {
            public IEnumerable<int> OrderIds;

            internal bool MatchesOrderId(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        private sealed class InvoiceQueryRunner
        {
            public InvoiceForm3 Owner;
            public List<int> OrderIds;
            public List<int> PatientIds;

            /// <summary>
            /// Requests locks on the listed orders for the OrderUpdate area through the form's
            /// billing state and returns whatever ids that call yields.
            /// </summary>
            internal IEnumerable<int> QueryOrderIds()
            {
                return Owner.billingState.AcquireLocks<Order>(OrderIds, ConcurrenceArea.OrderUpdate);
            }

            /// <summary>
            /// Only PatientIds is used here; OrderIds serves the locking call above.
            /// </summary>
            internal Task<IList<InvoiceClientPatientDTO>> LoadInvoicesAsync()
            {
                return Owner.LoadInvoicesAsync(PatientIds);
            }
        }

        private sealed class IdContext
        {
            public int OrderId;

            internal void LogOrderInfo()
            {
                // OrderId fills placeholder {0} of the localized message.
                LISLogger.WriteInfoLog(string.Format(ResourceStrings.GetString2(408789), OrderId));
            }
        }

        private sealed class InvoiceIdFilter2
        {
            public int InvoiceId;

            /// <summary>
            /// Matches one invoice whose Id equals InvoiceId; at most one row is expected to match
            /// a given id.
            /// </summary>
            internal bool MatchesInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == InvoiceId;
            }
        }

        private sealed class ChargeCreator
        {
            public IEnumerable<int> OrderIds;

            /// <summary>
            /// The service is created and disposed around a single call that creates charges for
            /// all captured orders.
            /// </summary>
            internal void CreateCharges()
            {
                using (var chargeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    chargeService.CreateChargeBySp(OrderIds);
                }
            }
        }

        private sealed class InvoiceItemContext
        {
            public int OrderId;

            /// <summary>
            /// The same OrderId is compared with invoice.Id for invoices and with charge.OrderId
            /// for charges.
            /// </summary>
            internal bool MatchesInvoiceOrder(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == OrderId;
            }

            internal bool MatchesChargeOrder(ChargeClientPatientDTO charge)
            {
                return charge.OrderId == OrderId;
            }
        }

        private sealed class InvoiceContext
        {
            public InvoiceClientPatientDTO ParentInvoice;

            /// <summary>
            /// Every charge passed in gets the same ParentInvoice.
            /// </summary>
            internal void AssignParent(ChargeClientPatientDTO charge)
            {
                charge.Parent = ParentInvoice;
            }
        }

        private sealed class ChargeContext
        {
            public InvoiceClientPatientDTO Invoice;

            internal bool MatchesInvoiceOrderCharge(ChargeClientPatientDTO charge)
            {
                return charge.OrderId == Invoice.OrderId;
            }
        }

        private sealed class RowIndicatorContext
        {
            public RowIndicatorCustomDrawEventArgs DrawArgs;

            /// <summary>
            /// Rows that are not invoices, and invoices in any other status, leave DrawArgs
            /// untouched, so the default indicator is drawn.
            /// </summary>
            internal void SetRowIndicatorImage(object row)
            {
                var invoice = row as InvoiceClientPatientDTO;
                if (invoice == null)
                {
                    return;
                }

                // Pending, Queued and Processing all show image index 5. For example, a Queued
                // order row gets that image and a Completed one does not.
                if (invoice.OrderJobStatus == OrderRequisitionStatus.Pending || invoice.OrderJobStatus == OrderRequisitionStatus.Queued || invoice.OrderJobStatus == OrderRequisitionStatus.Processing)
                {
                    DrawArgs.Info.ImageIndex = 5;
                }
            }
        }

        private sealed class OrderIdListFilter
        {
            public List<int> OrderIds;

            internal bool MatchesOrderIdList(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        private sealed class ActiveOrderFilter
        {
            public List<int> OrderIds;

            /// <summary>
            /// Unlike the Id-based filters, this one matches on invoice.OrderId and also requires a
            /// job still in flight. For example, OrderIds {7} with OrderId 7 and status Queued
            /// gives true, while OrderId 7 with any other status gives false.
            /// </summary>
            internal bool IsActiveOrder(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.OrderId)
                    && (invoice.OrderJobStatus == OrderRequisitionStatus.Processing
                        || invoice.OrderJobStatus == OrderRequisitionStatus.Queued
                        || invoice.OrderJobStatus == OrderRequisitionStatus.Pending);
            }
        }

        private sealed class PhysicianAssigner
        {
            public int[] OrderIds;
            public List<int> PhysicianIds;

            /// <summary>
            /// Physicians are attached to the orders first, and then the test orders are updated.
            /// The second call runs after the first, and both services are disposed when the outer
            /// using ends.
            /// </summary>
            internal void AssignPhysicians()
            {
                using (var orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    using (var physicianService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
                    {
                        //Asignamos los PhysicianIds
                        physicianService.AddPhysicianToOrders(OrderIds, PhysicianIds);

                        //Se actualiza el médico de las ordenes de test
                        orderService.UpdatePhysicianToAllOrderTest(OrderIds);
                    }
                }
            }
        }

        private sealed class PatientSetFilter
        {
            public HashSet<int> PatientIds;

            /// <summary>
            /// HashSet gives constant-time lookups by PatientID, unlike the list-based filters,
            /// which compare invoice.Id.
            /// </summary>
            internal bool MatchesPatient(InvoiceClientPatientDTO invoice)
            {
                return PatientIds.Contains(invoice.PatientID);
            }
        }

        private sealed class InvoiceBatch
        {
            public List<int> OrderIds;

            internal bool MatchesListedOrder(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeContext2
        {
            public ChargeService Charges;
            public BillingOrderService BillingOrders;
            public InvoiceBatch Filter;

            /// <summary>
            /// Charges are waived before billing status is updated for the same order ids. The
            /// services are supplied by the caller and are not disposed here.
            /// </summary>
            internal void ApplyWaiverAndBilling()
            {
                Charges.WaiveOrderCharges(Filter.OrderIds);
                BillingOrders.UpdateBillingStatus(Filter.OrderIds);
            }
        }
    }
}
