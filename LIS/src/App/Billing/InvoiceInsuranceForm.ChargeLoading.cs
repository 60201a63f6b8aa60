/*
 * Loads insurance charges and case orders for the invoice grid rows off the UI thread and attaches
 * the results to those rows. Each fetch creates its own service from the global provider and
 * disposes it when the call ends. Batches of order ids feed a pipeline that runs with this form,
 * and grid updates are marshalled back through InvokeOnUiThread3. Completion handlers reset row
 * and edit state before finishing the load. A running load task blocks the form from closing.
 */
using Castle.Core.Internal;
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Runs on the thread pool, so the returned task completes when GetCharges returns, and any
        /// exception it throws surfaces as a task fault.
        /// </summary>
        private Task<IList<ChargeInsuranceDTO>> LoadChargesAsync(IEnumerable<int> chargeIds, bool forceRetrieval = false) {
            var task = Task.Run(() => { 
                using var invoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
                return invoiceInsuranceService.GetCharges(chargeIds, forceRetrieval);
            });
            
            return task;
        }

        private Task<IList<CaseOrderDTO>> LoadCaseOrdersAsync(IEnumerable<int> orderIds) {
            var task = Task.Run(() => {
                // Case orders are read through the same InvoiceInsuranceService type that
                // GetCharges uses.
                using var caseOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
                return caseOrderService.GetCasesByOrderId(orderIds);
            });

            return task;
        }

        private Task QueueChargeLoad(IEnumerable<int> orderIds, bool forceRetrieval = false) {
            // The pipeline gets its own list copy of the ids, so later changes to the caller's
            // sequence do not reach it; forceRetrieval is passed on as IncludeInactive.
            var task = Task.Run(new ChargeInsurancePipeline { Form = this, OrderIds = orderIds.ToList(), IncludeInactive = forceRetrieval }.RunPipeline);

            return task;
        }

        /// <summary>
        /// Splits the ids into chunks of up to 100; for example, 250 ids give chunks of 100, 100
        /// and 50.
        /// </summary>
        private BlockingCollection<IEnumerable<int>> SplitIntoBatches(IEnumerable<int> orderIds) {

            var orderIdsPerOrder = new BlockingCollection<IEnumerable<int>>();
            var orderSplitedIds = orderIds.Split(100).Select(ss => ss);

            foreach (var orderSplitedId in orderSplitedIds) {
                orderIdsPerOrder.Add(orderSplitedId);
            }

            // Marking the collection complete lets consumers that enumerate it stop after the last
            // batch instead of waiting for more.
            orderIdsPerOrder.CompleteAdding();

            return orderIdsPerOrder;
        }

        private IList<ChargeInsuranceDTO> FetchCharges(IEnumerable<int> chargeIds, bool forceRetrieval = false) {
            using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();
            var chargeLogs = service.GetCharges(chargeIds, forceRetrieval);
            return chargeLogs;
        }

        private void ApplyCharges(IList<ChargeInsuranceDTO> charges) {
            
            // Only selected rows whose Id appears among the charges' OrderId values are updated,
            // so a row with no returned charges is left unchanged here.
            var orderIds = charges.Select(s => s.OrderId).Distinct();
            var invoices = invoiceInsurances.GetSelectedRows3().Where(f => orderIds.Contains(f.Id));

            foreach (var patientRow in invoices) {
                var patientCharges = charges.Where(f => f.OrderId == patientRow.Id).ToList();
                patientRow.Charges = patientCharges;
                patientRow.LoadCharges = true;
                // Rows move from ReadyToReceive to ComputedReceive only; rows in any other status
                // keep that status.
                if (patientRow.JobStatus == OrderRequisitionStatus.ReadyToReceive) {
                    patientRow.JobStatus = OrderRequisitionStatus.ComputedReceive;
                }

                // Each charge points back to its owning row.
                patientCharges.ForEach(charge => charge.Parent = patientRow);
            }

            processedCount += invoices.Count();
            // An empty BeginUpdate and EndUpdate pair on the UI thread makes the grid view redraw
            // the changed rows.
            InvokeOnUiThread3(() => { 
                invoiceInsurances.GetGridView().BeginUpdate();
                invoiceInsurances.GetGridView().EndUpdate();
            });
        }

        /// <summary>
        /// Handles a successful load: row state is reset first, then the invoice load is finished
        /// on the UI thread.
        /// </summary>
        private void OnChargesLoaded(Task task) {

            ResetInvoiceCharges();

            InvokeOnUiThread3(FinishInvoiceLoad);

            RefreshAll();
        }

        private List<int> FetchOrderIdsWithPatientCharges(IEnumerable<int> orderIds) {
            using var invoiceInsuranceServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>();
            return invoiceInsuranceServices.GetOrderIdsWithPatientResponsibilityCharges(orderIds).ToList();
        }

        /// <summary>
        /// Used when loading fails; the message is the innermost exception's text, or null if the
        /// task has no exception.
        /// </summary>
        private void OnLoadCompleted2(Task task) {
            ResetInvoiceCharges();
            InvokeOnUiThread3(() => MessageDialogs.ShowMessage(task.Exception?.GetBaseException().Message, ReviewStage.Approved, MessageBoxButtons.OK, "", this));
        }

        private void ResetInvoiceCharges() {
            var rows = invoiceInsurances.GetSelectedRows3();
            // Every selected row ends with LoadCharges set, including rows that ApplyCharges never
            // matched.
            rows.Where(r => !r.LoadCharges).ToList().ForEach(r => r.LoadCharges = true);
            if (chargeInsurances.IsEditing) {
                chargeInsurances.IsEditing = false;
            }
            InvokeOnUiThread3(FinishChargeLoad);
        }

        /// <summary>
        /// A load is in progress only while loadTask exists and has not yet completed.
        /// </summary>
        private bool IsLoading => loadTask != null && !loadTask.IsCompleted;

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            try {
                // A close that has already been cancelled skips the check. Otherwise the user is
                // told why, and the close is cancelled while charges are still loading.
                if (!e.Cancel) {
                    var isLoadingCharges = IsLoading;
                    if (isLoadingCharges) {
                        var dialogResult = MessageDialogs.ShowMessage(ResourceStrings.GetString2(339129), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                    }
                    e.Cancel = isLoadingCharges;
                }
                base.OnClosing(e);
            }
            catch (Exception ex) {
                LISLogger.WriteErrorLog(ex);
            }
        }

        private void RefreshItemClick(object sender, ItemClickEventArgs e) {
            RefreshInvoices();
        }

        private void RefreshInvoices() {
            var orderIds = invoiceInsurances.GetRowIds().ToList();

            var rowsToReset = invoiceInsurances.GetSelectedRows3().Where(p => orderIds.Contains(p.Id));
            // Resetting matched rows to ReadyToReceive lets ApplyCharges move them to
            // ComputedReceive again after the reload.
            rowsToReset.ToList().ForEach(r => r.JobStatus = OrderRequisitionStatus.ReadyToReceive);

            invoiceInsurances.SaveLayout();
            RefreshAll();
            invoiceGrid.Clear();

            // The reload uses every row id read before the grid was cleared.
            BeginLoad(orderIds);
        }
    }
}
