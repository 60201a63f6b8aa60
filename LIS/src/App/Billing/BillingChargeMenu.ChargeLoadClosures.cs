/*
 * Holds small state-carrying helpers that the billing charge menu hands off as delegates: a
 * two-stage producer/consumer pipeline, predicates over invoices, charges and modifiers, parent
 * linkers and service-call wrappers. Most helpers keep the values their callback needs in public
 * fields, so the caller must set those fields before passing the method on. In the pipeline,
 * ConsumeIdBatches takes id batches from IdBatches, fetches charges for each through the owner and
 * adds the lists to ChargeBatches. ConsumeChargeBatches drains ChargeBatches into the owner's
 * ApplyCharges. The service wrappers create a service through the global provider, call it and
 * dispose it before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class BillingChargeMenu
    {
        private sealed partial class ChargeQueueConsumer
        {
            /// <summary>
            /// Cached delegate for ConsumeIdBatches, created on the first StartConsumer call and
            /// reused by later calls.
            /// </summary>
            private Action ConsumerAction;
            /// <summary>
            /// Second pipeline stage: each charge list taken here was produced by ConsumeIdBatches,
            /// and the owner applies it.
            /// </summary>
            internal void ConsumeChargeBatches()
            {
                // The consuming enumeration removes each batch as it is taken and blocks while the
                // collection is empty. The loop ends only after the collection is marked complete
                // and drained, so this call returns only once the producers have finished.
                using (var enumerator = ChargeBatches.GetConsumingEnumerable().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        IList<ChargeClientPatientDTO> charges = enumerator.Current;
                        Context.Owner.ApplyCharges(charges);
                    }
                }
            }

            /// <summary>
            /// Runs ConsumeIdBatches on the thread pool. The index argument plays no part in what
            /// is run, so every started task is an identical consumer.
            /// </summary>
            internal Task StartConsumer(int index)
            {
                return Task.Run(ConsumerAction ?? (ConsumerAction = ConsumeIdBatches));
            }

            /// <summary>
            /// First pipeline stage: turns each id batch into a charge list and feeds it to
            /// ChargeBatches. Several of these can run at once, since each batch is removed by
            /// exactly one consumer.
            /// </summary>
            internal void ConsumeIdBatches()
            {
                using (var enumerator = IdBatches.GetConsumingEnumerable().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        IEnumerable<int> ids = enumerator.Current;

                        // Context.IsCompleted is passed through to the fetch, so every batch is
                        // loaded with the same completed/not-completed setting.
                        var charges = Context.Owner.FetchClientCharges(ids, Context.IsCompleted);

                        // Adding must happen before ChargeBatches is marked complete, or the add
                        // throws and ConsumeChargeBatches never sees this batch.
                        ChargeBatches.Add(charges);
                    }
                }
            }
        }

        private sealed class ChargeAccumulator
        {
            public BillingChargeMenu Billing;
            public IList<ChargeClientPatientDTO> Invoices;

            /// <summary>
            /// Queues one charge on the owning menu's pendingCharges list; Billing must be set
            /// first.
            /// </summary>
            internal void AddCharge(ChargeClientPatientDTO charge)
            {
                Billing.pendingCharges.Add(charge);
            }

            /// <summary>
            /// Adds the size of Invoices to the pending total and advances the bar by one step. For
            /// example, with 3 entries in Invoices, pendingCount grows by 3 and the bar moves once.
            /// </summary>
            internal void ReportProgress()
            {
                Billing.pendingCount += Enumerable.Count(Invoices);
                Billing.progressBar.PerformStep();
                // Forces the bar to repaint at once instead of waiting for the next message-loop
                // pass.
                Billing.progressBar.Update();
            }
        }

        private sealed class ChargeLoadClosure
        {
            public IEnumerable<int> Ids;

            /// <summary>
            /// Ids is enumerated again on every call, so a lazy sequence is re-evaluated once per
            /// invoice tested.
            /// </summary>
            internal bool MatchesId(InvoiceClientPatientDTO invoice)
            {
                return Ids.Contains(invoice.Id);
            }
        }

        private sealed class ChargeParentLinker
        {
            public InvoiceClientPatientDTO Invoice;

            internal bool MatchesOrderId(ChargeClientPatientDTO charge)
            {
                return charge.OrderId == Invoice.OrderId;
            }

            /// <summary>
            /// Points the charge back at Invoice; used together with MatchesOrderId to attach
            /// charges that share the invoice's order id.
            /// </summary>
            internal void LinkParent(ChargeClientPatientDTO charge)
            {
                charge.Parent = Invoice;
            }
        }

        private sealed class ErrorReporter
        {
            public Task FailedTask;
            public BillingChargeMenu Owner;

            /// <summary>
            /// Logs the faulted task's exception, then shows a fixed resource message with an OK
            /// button, parented to Owner. FailedTask must be a faulted task for the log to carry an
            /// error.
            /// </summary>
            internal void ShowError()
            {
                LISLogger.WriteErrorLog(FailedTask.Exception, null);
                DialogResult result = MessageDialogs.ShowMessage(ResourceStrings.GetString2(408708), ReviewStage.Submitted, MessageBoxButtons.OK, "", Owner, Array.Empty<object>());
            }
        }

        private sealed class InvoiceIdListFilter
        {
            public List<int> IdList;

            internal bool ContainsId(InvoiceClientPatientDTO invoice)
            {
                return IdList.Contains(invoice.Id);
            }
        }

        private sealed class BatchScope
        {
            /// <summary>
            /// Number of items reported by LogProcessedCount; the caller sets it before the log
            /// call.
            /// </summary>
            public int ProcessedCount;

            internal void LogProcessedCount()
            {
                LISLogger.WriteInfoLog(string.Format(ResourceStrings.GetString2(408789), ProcessedCount));
            }
        }

        private sealed class InvoiceIdFilter
        {
            public int TargetId;

            internal bool MatchesTargetId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == TargetId;
            }
        }

        private sealed class ChargeFilterContext
        {
            public int TargetId;

            internal bool MatchesInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == TargetId;
            }

            /// <summary>
            /// Compares the charge's order id with the same TargetId that MatchesInvoiceId compares
            /// with an invoice id.
            /// </summary>
            internal bool MatchesChargeOrderId(ChargeClientPatientDTO charge)
            {
                return charge.OrderId == TargetId;
            }
        }

        private sealed class ChargeParentAssigner
        {
            public InvoiceClientPatientDTO Invoice;

            internal void AssignParent(ChargeClientPatientDTO charge)
            {
                charge.Parent = Invoice;
            }
        }

        private sealed class BackgroundWorkScope
        {
            public IEnumerable<int> Ids;

            /// <summary>
            /// Creates the service, runs CreateChargeBySp for all Ids in one call, and disposes the
            /// service even if the call throws.
            /// </summary>
            internal void CreateCharges()
            {
                using (ChargeService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    service.CreateChargeBySp(Ids);
                }
            }
        }

        private sealed class InvoiceOrderIdMatcher
        {
            public InvoiceClientPatientDTO Invoice;

            internal bool MatchesInvoiceOrder(ChargeClientPatientDTO charge)
            {
                return charge.OrderId == Invoice.OrderId;
            }
        }

        private sealed class RowIndicatorContext
        {
            public RowIndicatorCustomDrawEventArgs RowInfo;

            /// <summary>
            /// Rows that are not invoices keep their default indicator.
            /// </summary>
            internal void SetIndicatorImage(object row)
            {
                var invoice = row as InvoiceClientPatientDTO;

                if (invoice == null)
                {
                    return;
                }

                // Only the Looked, Sample and Process statuses change the image; any other status
                // leaves the default.
                if (invoice.OrderJobStatus == OrderRequisitionStatus.Looked ||
                    (invoice.OrderJobStatus == OrderRequisitionStatus.Sample || invoice.OrderJobStatus == OrderRequisitionStatus.Process))
                {
                    RowInfo.Info.ImageIndex = 5;
                }
            }
        }

        private sealed class ExistingIdFilter
        {
            public List<int> Ids;

            internal bool IsExistingId(InvoiceClientPatientDTO invoice)
            {
                return Ids.Contains(invoice.Id);
            }
        }

        private sealed class ModifierCodeMatcher
        {
            public IEnumerable<string> Codes;

            internal bool MatchesFirstCode(ModifierDTO modifier)
            {
                // ElementAtOrDefault yields null when Codes has fewer entries than the position.
                // With Codes = ["A","B"], MatchesThirdCode and MatchesFourthCode compare against
                // null and so match only modifiers whose Code is null.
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

            /// <summary>
            /// True only when the invoice's order is in OrderIds and its status is Process, Sample
            /// or Looked. An order in the list with any other status, or a status match outside the
            /// list, gives false.
            /// </summary>
            internal bool IsActiveOrder(InvoiceClientPatientDTO invoice)
            {
                if (OrderIds.Contains(invoice.OrderId))
                {
                    if (invoice.OrderJobStatus == OrderRequisitionStatus.Process ||
                        invoice.OrderJobStatus == OrderRequisitionStatus.Sample ||
                        invoice.OrderJobStatus == OrderRequisitionStatus.Looked)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private sealed class PhysicianOrderUpdater
        {
            public int[] PhysicianIds;
            public List<int> OrderIds;

            internal void UpdatePhysicians()
            {
                // The order service is disposed by the using block; the physician service is
                // disposed in the finally below, so both are released even if a call throws.
                using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    PhysicianService physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>();
                    try
                    {
                        // Physicians are linked to the orders before the per-test update runs.
                        physicianService.AddPhysicianToOrders(PhysicianIds, OrderIds);
                        orderService.UpdatePhysicianToAllOrderTest(PhysicianIds);
                    }
                    finally
                    {
                        if (physicianService != null)
                            physicianService.Dispose();
                    }
                }
            }
        }

        private sealed class InvoiceSelection
        {
            public List<int> OrderIds;

            internal bool ContainsOrderId(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeLoadContext
        {
            public ChargeService ChargeService;
            public BillingOrderService BillingOrderService;
            public InvoiceSelection Filter;

            internal void WaiveAndUpdateStatus()
            {
                // Waives the order charges first and then updates billing status for the same
                // OrderIds.
                ChargeService.WaiveOrderCharges(Filter.OrderIds);
                BillingOrderService.UpdateBillingStatus(Filter.OrderIds);
            }
        }

        private sealed class TravelFeeAssigner
        {
            public IEnumerable<int> Ids;
            public List<M2MBillingTravelFeeOrderDTO> TravelFees;

            internal void AddTravelFees()
            {
                // The finally disposes the service whether or not AddTravelFeeFastToOrder throws.
                var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();
                try
                {
                    service.AddTravelFeeFastToOrder(Ids, TravelFees);
                }
                finally
                {
                    if (service != null)
                    {
                        service.Dispose();
                    }
                }
            }
        }

        private sealed class ChargeReloadContext
        {
            public List<int> OrderIds;
            public List<int> DiagnosisIds;
            public DiagnosisService DiagnosisService;

            /// <summary>
            /// Uses the DiagnosisService supplied by the caller and does not dispose it, so the
            /// caller owns its lifetime.
            /// </summary>
            internal void AddDiagnoses()
            {
                DiagnosisService.AddDiagnosisToPatient(OrderIds, DiagnosisIds);
            }
        }

        private sealed class InvoiceRow
        {
            public int[] PatientIds;

            internal bool ContainsPatientId(InvoiceClientPatientDTO invoice)
            {
                return PatientIds.Contains(invoice.PatientID);
            }
        }

        private sealed class BilledChargeSet
        {
            public List<ChargeClientPatientDTO> Charges;

            /// <summary>
            /// Rebuilds the id projection over Charges on each call, so each check costs time in
            /// proportion to the size of Charges.
            /// </summary>
            internal bool ContainsChargeId(ChargeClientPatientDTO charge)
            {
                return Charges.Select(item => item.Id).Contains(charge.Id);
            }
        }

        private sealed class ChargeMatcher
        {
            public ChargeClientPatientDTO Charge;
            public Func<ChargeClientPatientDTO, bool> ChargeFilter;

            /// <summary>
            /// True when any charge on the invoice has the same Id as Charge. The filter delegate
            /// is created once and cached in ChargeFilter for later calls.
            /// </summary>
            internal bool HasMatchingCharge(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges.Any(ChargeFilter ?? (ChargeFilter = MatchesChargeId));
            }

            internal bool MatchesChargeId(ChargeClientPatientDTO charge)
            {
                return charge.Id == Charge.Id;
            }

            /// <summary>
            /// Same comparison as MatchesChargeId, kept as a separate callback.
            /// </summary>
            internal bool IsSameCharge(ChargeClientPatientDTO charge)
            {
                return charge.Id == Charge.Id;
            }
        }

        private sealed class InvoiceFilter
        {
            public IEnumerable<int> Ids;

            /// <summary>
            /// True when the invoice's Id appears in Ids; the same lookup is repeated for each
            /// invoice passed in.
            /// </summary>
            internal bool ContainsInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return Ids.Contains(invoice.Id);
            }
        }
    }
}
