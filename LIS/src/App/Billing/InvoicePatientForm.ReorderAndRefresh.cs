using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    // Members of InvoicePatientForm that its pieces call and no piece declared, written from their callers.
    internal partial class InvoicePatientForm : ScannerForm
    {
        /// <summary>
        /// Reloads the given orders' (non-requisition) invoice rows from the service, marks them as billed
        /// and puts them in the grid in place of the old rows.
        /// </summary>
        private async Task RemoveChargeIdsAsync(IEnumerable<int> orderIds)
        {
            var filter = new BatchContext { worker = this, orderIds = orderIds.ToList() };
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                var loader = new NonRequisitionInvoicesLoader { invoiceService = invoiceService, filter = filter };
                var saver = new NonRequisitionInvoicesSaver { loader = loader };
                saver.invoices = await Task.Run(loader.LoadNonRequisitionInvoices);
                await Task.Run(saver.SaveNonRequisitionInvoices);

                invoiceActions.FilterRows(filter.IsNonRequisitionInList);
                invoiceActions.AddRange(saver.invoices);
            }
        }

        /// <summary>
        /// Saves the position order of the charges of the given orders' invoice rows.
        /// </summary>
        private async Task ReorderChargesAsync(IEnumerable<int> orderIds)
        {
            var ids = orderIds.ToList();
            var charges = invoiceActions.GetRowList().Where(invoice => ids.Contains(invoice.Id) && invoice.Charges != null).SelectMany(invoice => invoice.Charges).ToList();
            if (!charges.Any())
            {
                return;
            }

            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                await Task.Run(() => invoiceService.ReorderCharges(charges));
            }
        }

        private void RefreshGrids()
        {
            invoiceActions.RefreshView();
            chargeActions.RefreshView();
        }

        /// <summary>
        /// Loads the charges of the given invoices (by their order ids) into them. Runs off the UI thread.
        /// </summary>
        private void RefreshInvoicesWithCharges(InvoiceClientPatientDTO[] invoices)
        {
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                var charges = invoiceService.GetChargesByOrderIds(invoices.Select(invoice => invoice.Id).ToList());
                foreach (var invoice in invoices)
                {
                    if (charges.TryGetValue(invoice.Id, out var invoiceCharges))
                    {
                        invoice.Charges = invoiceCharges;
                    }
                }
            }
        }

        /// <summary>
        /// Puts the reloaded charges of finished orders into their invoice rows; those orders are no longer watched.
        /// </summary>
        private void UpdateCharges(Dictionary<int, List<ChargeClientPatientDTO>> charges)
        {
            foreach (var invoice in invoiceActions.GetRowList())
            {
                if (charges.TryGetValue(invoice.Id, out var invoiceCharges))
                {
                    invoice.Charges = invoiceCharges;
                    invoice.ChargesFullyLoaded = true;
                }
            }

            selectedInvoiceIds.RemoveAll(charges.ContainsKey);
            invoiceActions.RefreshView();
        }

        /// <summary>
        /// Starts the loop that follows the invoices' background jobs until the token is cancelled.
        /// </summary>
        private void RunInBackground(CancellationToken token)
        {
            var controller = new SelectAllController { Owner = this, CancellationToken = token };
            _ = controller.RunRefreshLoopAsync();
        }

        /// <summary>
        /// When the form really closes, the background loop stops and the order locks it holds are given up.
        /// </summary>
        private void OnFormClosing(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                cancelSource.Cancel();
                chargeSubscription.Dispose();
            }
        }

        /// <summary>
        /// The grid's Reload passes the grid control, not its view, so the summary is read from the charge view.
        /// </summary>
        private void OnChargeGridReload(object sender, EventArgs e)
        {
            UpdateAmountSummary(chargeActions.GetGridView());
        }

        /// <summary>
        /// Shows the invoice grid's total in the caption; the senders (grid control or view) are not read.
        /// </summary>
        private void UpdateAmountTotal(object sender)
        {
            UpdateSecondarySummary(invoiceActions.GetGridView());
        }

        private void OnGridLoadedAsync(object sender, EventArgs e)
        {
            ReloadCharges();
        }

        private IEnumerable<int> QueryOrders(IEnumerable<int> orderIds)
        {
            return new ChargeFilterScope { worker = this, orderIds = orderIds }.QueryOrders();
        }

        private Dictionary<int, string> GetDictionaryWithOrderConcurrency(IEnumerable<int> orderIds)
        {
            return new OrderConcurrencyScope { worker = this, orderIds = orderIds }.GetOrderNames();
        }

        private void LockOrders(IEnumerable<int> orderIds)
        {
            new OrderLockScope { worker = this, orderIds = orderIds }.LockOrders();
        }

        private void SaveInvoiceList(List<InvoiceClientPatientDTO> invoices)
        {
            new InvoiceListSaver { worker = this, invoices = invoices }.SaveInvoiceList();
        }

        /// <summary>
        /// Once the order jobs are dispatched, the charges are put back in order on the UI thread.
        /// </summary>
        private void OnReorderCompleted(Task task)
        {
            InvokeOnUiThread3(HandleDataChanged);
        }

        /// <summary>
        /// A checked invoice that is sent to processing is followed by the background loop.
        /// </summary>
        private void AddInvoiceIdIfAbsent(InvoiceClientPatientDTO invoice)
        {
            if (!selectedInvoiceIds.Contains(invoice.Id))
            {
                selectedInvoiceIds.Add(invoice.Id);
            }
        }

        private bool IsNotExcluded(InvoiceClientPatientDTO invoice, IEnumerable<int> excludedIds)
        {
            return new ExcludedIdsScope { worker = this, excludedIds = excludedIds }.IsNotExcluded(invoice);
        }

        /// <summary>
        /// A selected invoice that is not sent to processing is no longer followed and loses its selection mark.
        /// </summary>
        private void RemoveAndResetStatus(InvoiceClientPatientDTO invoice)
        {
            selectedInvoiceIds.Remove(invoice.Id);
            invoice.IsSelected = false;
        }

        /// <summary>
        /// Submitted invoices: their orders are marked viewed and their jobs as wrapping done, as the grid shows after.
        /// </summary>
        private void UpdateOrderStatuses(OrderService orderService, List<InvoiceClientPatientDTO> invoices)
        {
            var orderIds = invoices.Select(DelegateCache.Instance.GetInvoiceId).ToList();
            orderService.UpdateBillingSystemStatus(BillingSystemStatus.Viewed, orderIds);
            orderService.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.WrappingDone);
        }

        private bool IsInIds(IEnumerable<int> ids, InvoiceClientPatientDTO invoice)
        {
            return ids.Contains(invoice.Id);
        }

        private bool IsBillingModeActive(InvoiceClientPatientDTO invoice)
        {
            return invoice.BillingMode == BillingSystemStatus.Active;
        }

        /// <summary>
        /// Charges handed to invoice creation: the pending ones.
        /// </summary>
        private bool IsChargeBilled(ChargeClientPatientDTO charge)
        {
            return charge.ChargeStatus == MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus.Pending;
        }

        private sealed partial class ExcludedIdsScope
        {
            internal bool IsNotExcluded(InvoiceClientPatientDTO invoice)
            {
                return !excludedIds.Contains(invoice.ChargeId);
            }
        }

        private sealed partial class SelectAllController
        {
            public InvoicePatientForm Owner;
            public CancellationToken CancellationToken;

            private void DisableSelectAll()
            {
                Owner.invoiceGrid.EnableSelectAll(false);
            }

            private void EnableSelectAll()
            {
                Owner.invoiceGrid.EnableSelectAll(true);
            }

            /// <summary>
            /// No invoice job is running: select-all is offered again and no invoice is followed any more.
            /// </summary>
            private void RestoreSelectAll()
            {
                Owner.selectedInvoiceIds.Clear();
                Owner.invoiceGrid.EnableSelectAll(true);
            }
        }
    }
}
