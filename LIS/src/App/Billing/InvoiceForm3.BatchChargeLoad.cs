using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    // Members of InvoiceForm3 that its pieces call and no piece declared, written from their callers (the charge
    // loading pipeline of LIS.Invoice.cs, the reload steps, and the steps InvoicePatientForm has under other names).
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// Loads the charges of the given orders in the background, batch by batch (ChargeSubmissionRunner).
        /// </summary>
        private Task RunLoadAsync(ICollection<int> patientIds, bool includeZeroCharges)
        {
            var runner = new ChargeSubmissionRunner { Owner = this, OrderIds = patientIds.ToList(), IncludeZeroCharges = includeZeroCharges };
            return Task.Run(runner.RunChargeBatches);
        }

        /// <summary>
        /// The order ids in batches of 100, the step of the progress bar (ShowProgress); the collection is complete,
        /// so the workers end once every batch is taken.
        /// </summary>
        private BlockingCollection<IEnumerable<int>> SplitIntoBatches(IEnumerable<int> orderIds)
        {
            var batches = new BlockingCollection<IEnumerable<int>>();
            foreach (var batch in orderIds.Split(100))
            {
                batches.Add(batch.ToList());
            }

            batches.CompleteAdding();
            return batches;
        }

        private IList<ChargeClientPatientDTO> FetchPatientCharges(IEnumerable<int> orderIds, bool includeZeroCharges)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
            {
                return service.GetPatientCharges(orderIds, includeZeroCharges);
            }
        }

        /// <summary>
        /// Puts a batch of loaded charges into their invoice rows (by order id) and advances the progress bar. Called
        /// from the consumer thread, so the grid is touched on the UI thread.
        /// </summary>
        private void AssignCharges(IList<ChargeClientPatientDTO> charges)
        {
            InvokeOnUiThread3(() =>
            {
                foreach (var invoice in invoiceGrid.GetRowList())
                {
                    var invoiceCharges = charges.Where(charge => charge.OrderId == invoice.Id).ToList();
                    if (!invoiceCharges.Any())
                    {
                        continue;
                    }

                    invoiceCharges.ForEach(charge => charge.Parent = invoice);
                    invoice.Charges = invoiceCharges;
                    DelegateCache.Instance.LoadInvoiceCharges(invoice);
                    loadedCount++;
                }

                if (progressBar.Visible)
                {
                    progressBar.PerformStep();
                }

                invoiceGrid.RefreshView();
            });
        }

        /// <summary>
        /// A failed charge load is written to the log.
        /// </summary>
        private void HandleLoadComplete(Task loadViewTask)
        {
            LISLogger.WriteErrorLog(loadViewTask.Exception?.GetBaseException());
        }

        /// <summary>
        /// The load has ended: the progress is hidden and the grids show the loaded charges.
        /// </summary>
        private void OnLoadCompleted(Task loadViewTask)
        {
            HideProgress();
            chargeGrid.IsEditing = false;
            RefreshGrids();
            ApplyMissingTypeFilter();
        }

        /// <summary>
        /// Puts the reloaded invoices of the given orders in the grid in place of the old rows and clears the charge
        /// side.
        /// </summary>
        private void ApplySelection(IEnumerable<int> ids, IList<InvoiceClientPatientDTO> invoices)
        {
            var idList = ids.ToList();
            invoiceGrid.FilterRows(invoice => idList.Contains(invoice.Id));
            invoiceGrid.AddRange(invoices);
            ApplyMissingTypeFilter();
            chargeEditEntity.UnSelectAllRow();
            chargeEditGrid.Clear();
        }

        /// <summary>
        /// The order jobs of the invoices are shown as queued.
        /// </summary>
        private void SetOrderJobStatus(IList<InvoiceClientPatientDTO> invoices)
        {
            invoices.ToList().ForEach(DelegateCache.Instance.MarkOrderJobQueued);
        }

        /// <summary>
        /// Submitted invoices: their orders are marked viewed and their jobs as wrapping done (as InvoicePatientForm's
        /// SubmitInvoices).
        /// </summary>
        private void UpdateBillingStatus(OrderService orderService, List<InvoiceClientPatientDTO> invoices)
        {
            var orderIds = invoices.Select(invoice => invoice.Id).ToList();
            orderService.UpdateBillingSystemStatus(BillingSystemStatus.Viewed, orderIds);
            orderService.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.WrappingDone);
        }

        private void AssignPhysicians(IList<int> orderIds, IList<int> physicianIds)
        {
            using (var physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
            {
                physicianService.AddPhysicianToOrders(orderIds, physicianIds);
            }
        }

        /// <summary>
        /// State of LoadInvoicesVariantAsync: the requested ids, those not locked elsewhere, and the invoices loaded
        /// for them.
        /// </summary>
        private sealed class LoadContext
        {
            public InvoiceForm3 owner;
            public IEnumerable<int> ids;
            public List<int> orderIds;
            public IList<InvoiceClientPatientDTO> invoices;

            internal IEnumerable<int> GetOrderIdsForLock()
            {
                return owner.billingState.AcquireLocks<Order>(orderIds, ConcurrenceArea.Order);
            }

            internal void ApplyAndClear()
            {
                owner.invoiceGrid.AddRange(invoices);
                owner.ApplyMissingTypeFilter();
                owner.chargeEditEntity.UnSelectAllRow();
                owner.chargeEditGrid.Clear();
            }
        }
    }
}
