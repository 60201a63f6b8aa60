/*
 * Two background polling loops keep charge data current for the account rows visible in the grid.
 * LoadChargesAsync fetches charges for up to ten unloaded rows every two seconds and passes them
 * to ApplyChargeGroups on the UI thread. LoadOrderChargesAsync sends unloaded rows missing from
 * selectedIds to OnInvoicesSelected, turns select-all off while selectedIds has entries, and loads
 * charges only for orders whose job status is Finalized, applying them through ApplyChargeFilter.
 * Both loops run until the token is cancelled, and GetOrdersByIds takes billing locks on orders
 * through changeTracker.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        private async Task LoadChargesAsync(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // Sorting by Id descending before Take(10) caps each round at the ten
                    // highest-Id rows still lacking charges; with unloaded ids 3, 7 and 12, all
                    // three are sent.
                    var accountIds = invoiceClientPatients.GetVisibleRows().Where(s => !s.ChargesFullyLoaded).OrderByDescending(p => p.Id).Take(10).Select(p => p.Id).ToList();

                    using (var invoiceClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
                    {
                        // The orderId field picks the query: when set, charges are read for that
                        // invoice restricted to these accounts; otherwise they are read by the
                        // account ids alone.
                        var charges = orderId.HasValue
                            ? invoiceClientService.GetChargesByInvoiceIdEdit(orderId.Value, accountIds)
                            : invoiceClientService.GetChargesByOrderIdsEdit(accountIds);
                        InvokeOnUiThread3(() => ApplyChargeGroups(charges));
                    }

                    // Cancelling the token during this wait throws OperationCanceledException,
                    // which the empty catch absorbs so the while condition ends the loop.
                    await Task.Delay(2000, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        private async Task LoadOrderChargesAsync(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    int[] accountIds = invoiceClientPatients.GetVisibleRows()
                        .Where(t => !t.ChargesFullyLoaded)
                        .Select(t => t.Id)
                        .ToArray();

                    if (accountIds.Any())
                    {
                        // Except works as a set operation, so the result holds each visible
                        // unloaded id that is not already in selectedIds, with duplicates removed.
                        List<int> unchargedOrderIds = accountIds.Except(selectedIds).ToList();

                        if (unchargedOrderIds.Any())
                        {
                            InvokeOnUiThread2<List<InvoiceClientPatientDTO>>(OnInvoicesSelected, invoiceClientPatients.GetVisibleRows().Where(p => unchargedOrderIds.Contains(p.Id)).ToList());
                        }

                        if (selectedIds.Any())
                        {
                            InvokeOnUiThread3(() => chargeGrid.EnableSelectAll(false));

                            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                            {
                                using (var invoiceClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
                                {
                                    // Only orders whose reported status is Finalized are kept;
                                    // other selected orders are retried on the next round.
                                    var finalizedIds = orderService.GetOrderJobStatus(selectedIds).Where(t => t.Value == OrderRequisitionStatus.Finalized).Select(t => t.Key).ToList();

                                    if (finalizedIds.Any())
                                    {
                                        var charges = invoiceClientService.GetChargesByOrderIds(finalizedIds);
                                        InvokeOnUiThread2<Dictionary<int, List<ChargeClientPatientDTO>>>(ApplyChargeFilter, charges);
                                        RefreshSelectionState();
                                    }
                                }
                            }
                        }
                        else
                        {
                            InvokeOnUiThread3(() => chargeGrid.EnableSelectAll(true));
                        }
                    }
                    else
                    {
                        InvokeOnUiThread3(() => chargeGrid.EnableSelectAll(true));
                    }

                    // The wait between rounds, in milliseconds, is taken from MaxSelectableItems.
                    await Task.Delay(MaxSelectableItems, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                }
            }
        }

        private void ApplyChargeFilter(Dictionary<int, List<ChargeClientPatientDTO>> charges)
        {
            // Only rows that appear in the result and are still unloaded are touched, so rows
            // loaded earlier keep their existing charges.
            foreach (var patient in invoiceClientPatients.GetVisibleRows().Where(p => charges.Keys.Contains(p.Id) && !p.ChargesFullyLoaded))
            {
                if (charges.ContainsKey(patient.Id))
                {
                    // Setting the flag removes the row from both loops' unloaded filters, so later
                    // rounds stop requesting its charges.
                    patient.ChargesFullyLoaded = true;
                    patient.Charges = charges[patient.Id];
                }
            }

            // The view is refreshed once after all rows are updated, rather than once per row.
            invoiceClientPatients.RefreshView();
        }

        private IEnumerable<int> GetOrdersByIds(IEnumerable<int> orderIds)
        {
            // The ids are copied to an array and locked under the Billing concurrence area; the
            // caller receives whatever AcquireLocks returns.
            return changeTracker.AcquireLocks<Order>(orderIds.ToArray(), ConcurrenceArea.Billing);
        }
    }
}
