/*
 * Helper classes for the invoice form. Matchers and filters compare an order id or an invoice id
 * on a DTO with a value held in a field. Loaders create one service from the global provider
 * inside a using block, run a single query and return its result. ChargePipelineRunner and
 * ChargePipelineState fetch charges with two concurrent workers and pass each batch to one
 * consumer, which calls the form's DistributeCharges. Every helper reads its inputs from public
 * fields, so the caller must set those fields before calling a method, or the method reads null or
 * zero.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Interfaces;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        private sealed partial class InvoiceOrderMatcher
        {
            /// <summary>
            /// True when the canceled test belongs to the same order as Invoice, comparing OrderId
            /// with plain equality.
            /// </summary>
            internal bool MatchesCanceledOrder(
                OrderCanceledTestDTO canceledTest)
            {
                return canceledTest.OrderId == Invoice.OrderId;
            }

            internal bool MatchesCaseOrder(
                MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO caseOrder)
            {
                return caseOrder.OrderId == Invoice.OrderId;
            }

            /// <summary>
            /// Applies the same OrderId comparison as MatchesCaseOrder, so the two methods give the
            /// same answer for any case order.
            /// </summary>
            internal bool MatchesCaseOrderLegacy(
                MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO caseOrder)
            {
                return caseOrder.OrderId == Invoice.OrderId;
            }

            internal bool MatchesChargeOrder(
                ChargeClientPatientDTO charge)
            {
                return charge.OrderId == Invoice.OrderId;
            }
        }

        /// <summary>
        /// Same order-id tests as InvoiceOrderMatcher, but against the InvoiceClientPatient field,
        /// which must be set before any match is made.
        /// </summary>
        private sealed class CanceledOrderMatcher
        {
            public InvoiceClientPatientDTO InvoiceClientPatient;

            internal bool MatchesCanceledOrder(
                OrderCanceledTestDTO canceledTest)
            {
                return canceledTest.OrderId == InvoiceClientPatient.OrderId;
            }

            internal bool MatchesCaseOrder(
                MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO caseOrder)
            {
                return caseOrder.OrderId == InvoiceClientPatient.OrderId;
            }

            internal bool MatchesCaseOrderLegacy(
                MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO caseOrder)
            {
                return caseOrder.OrderId == InvoiceClientPatient.OrderId;
            }
        }

        /// <summary>
        /// Reads the requisition job status of the single order in OrderId; the service is disposed
        /// once the status returns.
        /// </summary>
        private sealed class OrderStatusLoader
        {
            public int OrderId;

            internal OrderRequisitionStatus GetOrderRequisitionStatus()
            {
                using (IOrderServices orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    return orderService.GetOrderStatusJob(OrderId);
                }
            }
        }

        private sealed class ClientInvoiceLoader
        {
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// Fetches all client invoices for InvoiceIds in one call and returns that list.
            /// </summary>
            internal IList<InvoiceClientPatientDTO> GetClientInvoices()
            {
                using (IClientInvoiceServices billingServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientServices>())
                {
                    return billingServices.GetClientInvoices(InvoiceIds);
                }
            }
        }

        private sealed class CanceledTestsLoader
        {
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// Although the field is named InvoiceIds, its values are passed to the order service
            /// as the ids to look up canceled tests for.
            /// </summary>
            internal IList<OrderCanceledTestDTO> GetCanceledTests()
            {
                using (IOrderServices orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    return orderService.GetOrderCanceledTests(InvoiceIds);
                }
            }
        }

        private sealed class ChargeBatchLoader
        {
            public InvoiceForm2 Owner;
            public IEnumerable<int> InvoiceIds;
            public bool IncludeInactive;

            /// <summary>
            /// Loads every charge for InvoiceIds in one call through the form's FetchCharges,
            /// without the batching that ChargePipelineRunner uses.
            /// </summary>
            internal IList<ChargeClientPatientDTO> LoadChargeList()
            {
                return Owner.FetchCharges(InvoiceIds, IncludeInactive);
            }
        }

        private sealed class InsuranceCasesLoader
        {
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// Returns insurance case orders for all ids in InvoiceIds in one service call.
            /// </summary>
            internal IList<MIVITIX.Core.DataTransferObjects.Billing.Orders.CaseOrderDTO> GetCasesByOrderIds()
            {
                using (IInsuranceInvoiceServices billingServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>())
                {
                    return billingServices.GetCasesByOrderId(InvoiceIds);
                }
            }
        }

        /// <summary>
        /// Runs the concurrent charge load; InvoiceIds is split into batches and IncludeInactive is
        /// passed to every fetch.
        /// </summary>
        private sealed class ChargePipelineRunner
        {
            public InvoiceForm2 Owner;
            public IEnumerable<int> InvoiceIds;
            public bool IncludeInactive;

            internal void RunChargePipeline()
            {
                ChargePipelineState state = new ChargePipelineState();
                state.Parent = this;
                // The batch queue is consumed by both workers, and their loops finish only once
                // that queue is marked complete for adding and is empty.
                state.InvoiceIdQueue = Owner.SplitIntoBatches(InvoiceIds);
                // The bound of 500 makes a worker's Add block while 500 fetched batches wait for
                // the consumer, which limits memory when distribution is slower than fetching.
                state.ChargeQueue = new BlockingCollection<IList<ChargeClientPatientDTO>>(500);

                // A single consumer means DistributeCharges handles one batch at a time and never
                // runs in parallel with itself.
                Task dataThread = Task.Run(new Action(state.ConsumeChargeQueue));

                // Range(0, 2) starts exactly two workers; ToArray calls StartIdWorker for index 0
                // and then index 1 on this thread, and WaitAll blocks until both have emptied the
                // batch queue.
                Task.WaitAll(Enumerable.Range(0, 2).Select(new Func<int, Task>(state.StartIdWorker)).ToArray());

                // Done only after both producers have finished; without it the consumer's loop
                // would wait forever for more items and the Wait below would never return.
                state.ChargeQueue.CompleteAdding();
                // Waiting here means every fetched batch has been distributed before
                // RunChargePipeline returns.
                dataThread.Wait();
            }
        }

        /// <summary>
        /// State shared by the two workers and the consumer; both queues are BlockingCollections,
        /// so they can be used from several threads at once.
        /// </summary>
        private sealed class ChargePipelineState
        {
            public BlockingCollection<IList<ChargeClientPatientDTO>> ChargeQueue;
            public BlockingCollection<IEnumerable<int>> InvoiceIdQueue;
            public ChargePipelineRunner Parent;
            public Action WorkerAction;

            /// <summary>
            /// Loops until ChargeQueue is marked complete and empty, so it ends only after the
            /// runner calls CompleteAdding.
            /// </summary>
            internal void ConsumeChargeQueue()
            {
                foreach (IList<ChargeClientPatientDTO> charges in ChargeQueue.GetConsumingEnumerable())
                {
                    Parent.Owner.DistributeCharges(charges);
                }
            }

            /// <summary>
            /// The worker index is not used; each worker runs the same ProcessInvoiceIds on this
            /// shared state. The delegate is created on the first call and reused on the second.
            /// </summary>
            internal Task StartIdWorker(int workerIndex)
            {
                Action worker = WorkerAction;
                if (worker == null)
                {
                    worker = WorkerAction = new Action(ProcessInvoiceIds);
                }
                return Task.Run(worker);
            }

            /// <summary>
            /// Each worker takes whole batches from the shared queue, so a batch is fetched by
            /// exactly one worker. For example, with four batches the two workers might each fetch
            /// two, in any order.
            /// </summary>
            internal void ProcessInvoiceIds()
            {
                foreach (IEnumerable<int> orderIds in InvoiceIdQueue.GetConsumingEnumerable())
                {
                    IList<ChargeClientPatientDTO> charges = Parent.Owner.FetchCharges(orderIds, Parent.IncludeInactive);
                    // Can block while the charge queue already holds 500 batches, until the
                    // consumer removes one.
                    ChargeQueue.Add(charges);
                }
            }
        }

        private sealed class DistributeContext
        {
            public IEnumerable<int> InvoiceIds;
            public InvoiceForm2 Owner;

            /// <summary>
            /// Contains on an IEnumerable enumerates InvoiceIds again for every invoice tested.
            /// </summary>
            internal bool ContainsInvoiceId(
                InvoiceClientPatientDTO invoice)
            {
                return InvoiceIds.Contains(invoice.Id);
            }

            /// <summary>
            /// Steps the form's progress bar, then calls Update so it repaints at once instead of
            /// waiting for the next paint message; as a WinForms control it must be used from the
            /// thread that created it.
            /// </summary>
            internal void AdvanceProgress()
            {
                Owner.progressBar.PerformStep();
                Owner.progressBar.Update();
            }
        }

        private sealed class ChargeParentAssigner
        {
            public InvoiceClientPatientDTO InvoiceClientPatient;

            internal bool MatchesInvoiceOrder(
                ChargeClientPatientDTO charge)
            {
                return charge.OrderId == InvoiceClientPatient.OrderId;
            }

            /// <summary>
            /// Overwrites any Parent the charge already had with InvoiceClientPatient.
            /// </summary>
            internal void AssignParent(
                ChargeClientPatientDTO charge)
            {
                charge.Parent = InvoiceClientPatient;
            }
        }

        private sealed class PerDiemOrderFilter
        {
            public CreateConfigPerDiemDTO CreateConfig;

            /// <summary>
            /// Tests the invoice's Id, not its OrderId, against CreateConfig.orderIds, and needs
            /// CreateConfig to be loaded first.
            /// </summary>
            internal bool ContainsConfigOrder(
                InvoiceClientPatientDTO invoice)
            {
                return CreateConfig.orderIds.Contains(invoice.Id);
            }
        }

        private sealed class PerDiemConfigLoader
        {
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// Returns the per-diem creation config for InvoiceIds; PerDiemOrderFilter reads its
            /// orderIds.
            /// </summary>
            internal CreateConfigPerDiemDTO GetCreateConfigPerDiem()
            {
                using (IInvoicePerDiemServices billingServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemServices>())
                {
                    return billingServices.GetCreateConfigPerdiem(InvoiceIds);
                }
            }
        }

        private sealed class ContinuationContext
        {
            public Task ErrorTask;
            public InvoiceForm2 Owner;

            /// <summary>
            /// Logs the exception of the faulted ErrorTask, then shows resource message 412508 in a
            /// dialog owned by the form.
            /// </summary>
            internal void ShowLoadError()
            {
                LISLogger.WriteErrorLog(ErrorTask.Exception, null);
                MessageDialogs.ShowMessage
                    (ResourceStrings.GetString2(412508), ReviewStage.Submitted, MessageBoxButtons.OK, "", Owner, new object[]
                    {
                    });
            }
        }

        private sealed class FetchErrorReporter
        {
            public Task ErrorTask;
            public InvoiceForm2 Owner;

            /// <summary>
            /// Logs ErrorTask's exception and shows resource message 408708 with an OK button; the
            /// dialog result is kept in res.
            /// </summary>
            internal void ShowFetchError()
            {
                LISLogger.WriteErrorLog(ErrorTask.Exception, null);
                DialogResult res = MessageDialogs.ShowMessage
                    (ResourceStrings.GetString2(408708), ReviewStage.Submitted, MessageBoxButtons.OK, "", Owner, new object[]
                    {
                    });
            }
        }

        private sealed class InvoiceIdListFilter
        {
            public List<int> InvoiceIdList;

            /// <summary>
            /// List.Contains is a linear scan, so testing 100 invoices against 50 ids can take up
            /// to 5000 comparisons.
            /// </summary>
            internal bool ContainsInvoiceId(
                InvoiceClientPatientDTO invoice)
            {
                return InvoiceIdList.Contains(invoice.Id);
            }
        }

        private sealed class InvoiceIdIListFilter
        {
            public IList<int> InvoiceIdList;

            internal bool ContainsInvoiceId(
                InvoiceClientPatientDTO invoice)
            {
                return InvoiceIdList.Contains(invoice.Id);
            }
        }

        private sealed class ChargeOrderMatcher
        {
            public InvoiceClientPatientDTO InvoiceClientPatient;

            internal bool MatchesChargeOrder(
                ChargeClientPatientDTO charge)
            {
                return charge.OrderId == InvoiceClientPatient.OrderId;
            }
        }

        private sealed class ClickContext
        {
            public List<int> InvoiceIdList;

            internal bool ContainsInvoiceId(
                InvoiceClientPatientDTO invoice)
            {
                return InvoiceIdList.Contains(invoice.Id);
            }
        }

        /// <summary>
        /// Loads the invoices for one id; ToList runs while the service is still open, so the
        /// returned list is fully built before the service is disposed.
        /// </summary>
        private sealed class InvoiceByIdLoader
        {
            public int InvoiceId;

            internal List<InvoiceClientPatientDTO> GetInvoiceById()
            {
                using (InvoiceClientServices billingServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientServices>())
                {
                    return billingServices.GetInvoiceByID(InvoiceId).ToList();
                }
            }
        }

        private sealed class OrderQueryRunner
        {
            public InvoiceForm2 Owner;
            public List<int> OrderIds;
            public List<int> ChargeIds;

            /// <summary>
            /// Acquires Order locks for OrderIds through the form's client-patient cache and
            /// returns the ids that the cache returns.
            /// </summary>
            internal IEnumerable<int> QueryOrders()
            {
                return Owner.clientPatientCache.AcquireLocks<Order>(OrderIds, ConcurrenceArea.Order);
            }

            /// <summary>
            /// Passes ChargeIds, with false as the second argument, to the form's asynchronous
            /// order load.
            /// </summary>
            internal Task<IList<InvoiceClientPatientDTO>> LoadInvoicesAsync()
            {
                return Owner.LoadClientOrdersAsync(ChargeIds, false);
            }
        }

        private sealed class ChargeOrderIdFilter
        {
            public InvoiceClientPatientDTO InvoiceClientPatient;

            internal bool MatchesChargeOrder(
                ChargeClientPatientDTO charge)
            {
                return charge.OrderId == InvoiceClientPatient.OrderId;
            }
        }

        private sealed class RowDrawState
        {
            public RowIndicatorCustomDrawEventArgs RowIndicatorArgs;

            /// <summary>
            /// Rows that are not InvoiceClientPatientDTO are left unchanged.
            /// </summary>
            internal void PaintStatusIcon(
                object row)
            {
                if (!(row is InvoiceClientPatientDTO instance)) return;

                // The three waiting or running job statuses set icon 5; for any other status the
                // indicator image is left as it was.
                if (instance.OrderJobStatus == OrderRequisitionStatus.WaitingForDispatched
                    || instance.OrderJobStatus == OrderRequisitionStatus.WaitingForGenerated
                    || instance.OrderJobStatus == OrderRequisitionStatus.InProgress)// set job status icon to indicate job in progress
                {
                    RowIndicatorArgs.Info.ImageIndex = 5;
                }
            }
        }

        private sealed class ChargeIdFilter
        {
            public List<int> ChargeIds;

            /// <summary>
            /// Despite the field name ChargeIds, the ids in it are compared with the invoice's Id.
            /// </summary>
            internal bool ContainsChargeId(
                InvoiceClientPatientDTO invoice)
            {
                return ChargeIds.Contains(invoice.Id);
            }
        }

        private sealed class InfoLogWriter
        {
            public int OrderId;

            internal void LogOrderInfo()
            {
                // Formats resource string 408789 with OrderId as its only argument and writes it
                // to the info log.
                LISLogger.WriteInfoLog(String.Format(ResourceStrings.GetString2(408789), OrderId));
            }
        }

        private sealed class InvoiceIdMatcher
        {
            public int InvoiceId;

            /// <summary>
            /// Compares with the invoice's Id, not its OrderId.
            /// </summary>
            internal bool MatchesInvoiceId(
                InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == InvoiceId;
            }
        }

        private sealed class ChargeCreator
        {
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// Creates charges for all InvoiceIds in a single CreateChargeBySp call and returns
            /// nothing, so the new charges have to be read back separately.
            /// </summary>
            internal void CreateCharges()
            {
                using (ChargeService chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    chargeService.CreateChargeBySp(InvoiceIds);
                }
            }
        }

        private sealed partial class InvoiceRecordIdMatcher
        {
            public int InvoiceId;

            /// <summary>
            /// Same Id test as InvoiceIdMatcher, holding its own InvoiceId.
            /// </summary>
            internal bool MatchesInvoiceId(
                InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == InvoiceId;
            }
        }
    }
}
