/*
 * Loads, submits and exports patient invoice rows held in invoiceActions. SubmitInvoices takes the
 * rows that pass IsBillingModeActive and shows a locked splash. It then updates order statuses on
 * a worker thread and sets two field values on those rows. Finally it hands their row ids to
 * ApplyChargeIdsAsync, which removes the charge ids and then processes the matching rows that pass
 * IsRequisitionActive. ExportClick links order cases for every row id before removing their charge
 * ids. Both end by unselecting the invoice grid, clearing chargeGrid and closing the splash.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        #region Private Method

        private async Task CollectInvoicesAsync(IEnumerable<int> patientIds)
        {
            using (var invoicePatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                // ToList inside Task.Run runs the query on the worker thread while the service is
                // still inside its using scope.
                List<InvoiceClientPatientDTO> invoices = await Task.Run(() => invoicePatientService.GetInvoicesByOrderIds(patientIds).ToList());
                InvokeOnUiThread3(() => invoiceActions.AddRange(invoices));
            }
        }

        private async Task ApplyChargeIdsAsync(IEnumerable<int> ids)
        {
            // An empty id set returns at once, so no removal, filter or processing takes place.
            if (!ids.Any())
            {
                return;
            }

            await RemoveChargeIdsAsync(ids);

            // This query is deferred, so it is only evaluated in ProcessInvoices' argument, after
            // the removal and ApplyMissingTypeFilter have run.
            IEnumerable<InvoiceClientPatientDTO> invoices = invoiceActions.GetRows().Where(x => IsInIds(ids, x));
            ApplyMissingTypeFilter();
            ProcessInvoices(invoices.Where(DelegateCache.Instance.IsRequisitionActive).ToList());
        }

        private async Task LockOrdersAsync(IEnumerable<int> orderIds)
        {
            // Empty input skips starting a worker task at all.
            if (!orderIds.Any())
            {
                return;
            }

            await Task.Run(() => LockOrders(orderIds));
        }

        private async void SubmitInvoices()
        {
            List<InvoiceClientPatientDTO> invoices = invoiceActions.GetRows().Where(IsBillingModeActive).ToList();
            // With no qualifying rows no splash is shown and nothing changes.
            if (invoices.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407426), false, false, ParentFormState.Locked);
                invoiceGrid.EnableSelectAll(false);

                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    // Status updates run off the UI thread while the splash keeps the form locked.
                    await Task.Run(() => UpdateOrderStatuses(orderService, invoices));
                }

                invoiceActions.SetFieldValue(ResourceStrings.GetString2(409533), BillingSystemStatus.Viewed);
                invoiceActions.SetFieldValues(invoices.Select(DelegateCache.Instance.GetInvoiceId).ToList(), ResourceStrings.GetString2(409556), OrderRequisitionStatus.WrappingDone);

                pendingOrderIds = new List<int>();
                await ApplyChargeIdsAsync(invoices.Select(DelegateCache.Instance.GetInvoiceRowId));

                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ExportClick()
        {
            List<int> invoiceIds = invoiceActions.GetRowIds().ToList();
            // Cases are linked before the splash appears and before the charge ids are removed.
            await CaseLinkHelpers.LinkOrderCasesAsync(this, invoiceIds.ToArray());

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await RemoveChargeIdsAsync(invoiceIds);

            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}
