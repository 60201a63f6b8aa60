/*
 * Polls the invoice grid once a second until the token is cancelled. Newly visible unpaid, active
 * rows are handed to ApplyChargeSelection, and charges for orders that have completed are fetched
 * and passed to ApplyCharges. All grid work is marshalled to the UI thread. Select-all is disabled
 * while pendingOrderIds has entries and enabled otherwise.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        #region SyncOrder

        private async Task RunAsync(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // Only rows in normal view mode whose billing status is neither Paid nor
                    // Deactive count. Statuses are compared as strings produced by
                    // EnumHelper.ValueToString.
                    var invoices = invoiceSource.GetVisibleRows().Where(k => k.LisViewModeStatus == LisViewModeStatus.Normal && k.BillingStatus != EnumHelper.ValueToString(BillingStatus.Paid) && k.BillingStatus != EnumHelper.ValueToString(BillingStatus.Deactive)).Select(k => k.Id).ToArray();

                    if (invoices.Any())
                    {
                        // Keeps only ids not already pending. For example, visible {1,2,3} with
                        // pending {2} gives {1,3}, and only those rows go to ApplyChargeSelection.
                        var diff = invoices.Except(pendingOrderIds).ToList();
                        if (diff.Any())
                            InvokeOnUiThread2(ApplyChargeSelection, invoiceSource.GetVisibleRows().Where(k => diff.Contains(k.Id)).ToList());

                        if (pendingOrderIds.Any())
                        {
                            InvokeOnUiThread3(() => invoiceGrid.EnableSelectAll(false));

                            // check if there is any reason to fetch the charges
                            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
                            {
                                var orderStatus = orderService.GetOrderJobStatus(pendingOrderIds);
                                // Charges are requested only for orders whose job status is
                                // Completed.
                                var filterOrderStatus = orderStatus.Where(k => k.Value == OrderRequisitionStatus.Completed).Select(k => k.Key).ToList();

                                if (filterOrderStatus.Any())
                                {
                                    var chargesByOrderIds = invoiceService.GetChargesByOrderIds(filterOrderStatus);

                                    InvokeOnUiThread2(ApplyCharges, chargesByOrderIds);
                                }
                            }
                        }
                        else
                        {
                            InvokeOnUiThread3(() => invoiceGrid.EnableSelectAll(true));
                        }
                    }
                    else
                    {
                        InvokeOnUiThread3(() => invoiceGrid.EnableSelectAll(true));
                    }

                    // The delay observes the token, so cancelling it throws
                    // OperationCanceledException, which is caught below. The while condition then
                    // ends the loop.
                    await System.Threading.Tasks.Task.Delay(1000, cancellationToken);
                }
                catch (System.OperationCanceledException)
                {
                }
            }
        }
        #endregion

    }
}
