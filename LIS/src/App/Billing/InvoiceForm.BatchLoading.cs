/*
 * Loads patient invoice charges for a set of case ids in the background and writes them back onto
 * the invoice rows selected in the grid. BeginLoad sets up the progress display, runs a
 * ParallelChargeProcessor on the thread pool, and schedules OnLoadTaskCompleted on the calling
 * thread's synchronization context. The Fetch helpers and GetPatientCharges each create and
 * dispose their own InvoicePatientServices instance. AssignCharges updates the matching rows and
 * the shared loadCount field, then advances progress through InvokeOnUiThread3.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing {
    internal partial class InvoiceForm : ScannerForm {
        private void ApplyInvoices(IEnumerable<int> orderIds, IList<InvoiceClientPatientDTO> invoices, bool refreshData = false) {
            var closure = new ApplyInvoicesClosure { Form = this, OrderIds = orderIds, Invoices = invoices };
            if (refreshData) {
                // Only runs when refreshData is set: rows in InInterError are reset to Facturable
                // before the selection is reset.
                MarkFilteredInvoices(closure.Invoices);
            }
            InvokeOnUiThread3(closure.ResetInvoiceSelection);
        }
        private void QueueInvoiceIds(List<InvoiceClientPatientDTO> invoices) {
            if (!invoices.Any()) {
                return;
            }
            var lstIDs = invoices.Select(x => x.CaseId).ToList();
            if (!lstIDs.Any()) {
                return;
            }
            // Reached only with at least one case id, so the progress display never starts for an
            // empty load.
            BeginLoad(lstIDs);
        }
        private void BeginLoad(ICollection<int> ids) {
            InitializeProgress(ids.Count);
            // FromCurrentSynchronizationContext captures the caller's context, so this must be
            // called on the UI thread for the continuation to run there.
            pendingTask = RunInBackground(ids, false).ContinueWith(OnLoadTaskCompleted, TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void InitializeProgress(int count) {
            statusLabel.Visible = true;
            // Below 100 ids only the status label shows; for example, 250 ids show the bar with
            // Maximum 250 and Position 0.
            if (count < 100) {
                return;
            }
            progressBar.SuspendLayout();
            progressBar.Visible = true;
            progressBar.Position = 0;
            progressBar.Properties.Step = 100;
            progressBar.Properties.PercentView = true;
            progressBar.Properties.Maximum = count;
            progressBar.Properties.Minimum = 0;
            progressBar.ResumeLayout();
            chargeSource.IsEditing = true;
        }
        private void MarkFilteredInvoices(IList<InvoiceClientPatientDTO> invoices) {
            foreach (var invoice in invoices.Where(x => x.OrderJobStatus == OrderRequisitionStatus.InInterError)) {
                invoice.OrderJobStatus = OrderRequisitionStatus.Facturable;
            }
        }
        private Task<List<InvoiceClientPatientDTO>> FetchInvoicesInBackground(IEnumerable<int> orderIds) {
            Task<List<InvoiceClientPatientDTO>> result = Task.Run(() => {
                using (var invoiceSvcs = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>()) {
                    // ToList runs inside the using block, so the query finishes before the service
                    // is disposed.
                    return invoiceSvcs.GetPatientInvoices(orderIds.ToList()).ToList();
                }
            });
            return result;
        }
        private Task<IList<ChargeClientPatientDTO>> FetchChargesInBackground(IEnumerable<int> orderIds, bool includeAll = false) {
            Task<IList<ChargeClientPatientDTO>> result = Task.Run(() => {
                return GetPatientCharges(orderIds, includeAll);
            });
            return result;
        }
        private Task<IList<CaseOrderDTO>> FetchCaseOrdersInBackground(IEnumerable<int> orderIds) {
            return Task.Run(() => {
                using (var invoiceSvcs = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>()) {
                    // The service is disposed as soon as this call returns, so the result must not
                    // depend on it afterwards.
                    return invoiceSvcs.GetCasesByOrderId(orderIds.ToList());
                }
            });
        }
        private Task RunInBackground(IEnumerable<int> orderIds, bool includeAll = false) {
            var processor = new ParallelChargeProcessor { Form = this, OrderIds = orderIds, IncludeAll = includeAll };
            Task result = Task.Run(processor.ProcessChargesInParallel);
            return result;
        }
        private BlockingCollection<IEnumerable<int>> SplitIntoBatches(IEnumerable<int> orderIds) {
            var result = new BlockingCollection<IEnumerable<int>>();
            var listChunks = orderIds.Split(100);
            foreach (var items in listChunks.Select(i => i)) {
                result.Add(items);
            }
            // CompleteAdding marks the collection as finished, so a consumer draining it stops
            // once the batches run out instead of waiting for more.
            result.CompleteAdding();
            return result;
        }
        private IList<ChargeClientPatientDTO> GetPatientCharges(IEnumerable<int> orderIds, bool includeAll = false) {
            using (var invoiceSvcs = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>()) {
                return invoiceSvcs.GetPatientResponsabilityCharges(orderIds, includeAll);
            }
        }
        private void AssignCharges(IList<ChargeClientPatientDTO> charges) {
            // This is a deferred query, so each Contains call below runs Distinct over the charges
            // again.
            var lstOrdersIds = charges.Select(x => x.CaseId).Distinct();
            var invoices = invoiceSource.GetSelectedRows3().Where(x => lstOrdersIds.Contains(x.CaseId));
            foreach (var invoice in invoices) {
                var binding = new InvoiceChargeBinding { ParentInvoice = invoice };
                // Example: charges for cases 5, 5 and 7 with selected rows for cases 5 and 9 give
                // the case 5 row both of its charges, and loadCount rises by 1.
                var currentListCharges = charges.Where(x => x.CaseId.Equals(invoice.CaseId)).ToList();
                invoice.Charges = currentListCharges;
                invoice.LoadCharges = true;
                // A row in EnClaim that receives charges moves back to Facturable.
                if (invoice.OrderJobStatus == OrderRequisitionStatus.EnClaim) {
                    invoice.OrderJobStatus = OrderRequisitionStatus.Facturable;
                }
                currentListCharges.ForEach(binding.SetParent);
            }
            // Count() runs the selected-row query again, so it counts the rows that match at this
            // point.
            loadCount += invoices.Count();
            InvokeOnUiThread3(new AssignChargesClosure { Form = this, SelectedIds = lstOrdersIds }.AdvanceProgress);
        }
        private void OnInvoicesLoaded(Task task) {
            ApplyFilteredUpdates();
            // The progress bar is hidden through InvokeOnUiThread3 because this continuation
            // changes controls.
            InvokeOnUiThread3(HideProgress);
            NotifySelectionChanged();
        }
        private void OnChargesLoaded(Task errorTask) {
            var closure = new ChargesLoadedClosure { ErrorTask = errorTask, OwnerForm = this };
            ApplyFilteredUpdates();
            // The completed task is passed to the closure, which shows the dialog on the UI
            // thread.
            InvokeOnUiThread3(closure.ShowErrorDialog);
        }
    }
}
