/*
 * Posts pending charges through per-diem, invoice-charge and billing-order services, then reloads
 * the invoice orders and narrows the invoice list. Other handlers reload orders after an
 * interactive step. ChargePatients builds one ChargeSelectionScope that each service scope reads
 * as its Selection; the scopes run one after another on the thread pool. The other three handlers
 * follow one order: capture the invoice row ids, run their helper, show the splash, then await
 * ReloadOrdersAsync, which closes that splash.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingChargeForm
    { 
        /// <summary>
        /// Runs as async void, so no caller can await it or catch its exceptions; the finally block
        /// closes the splash that opens on the next lines, whether the steps succeed or throw.
        /// </summary>
        private async void ChargePatients()
        {
            var chargeScope = new ChargeSelectionScope();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true,
                ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            try
            {
                // Only charges passing the pending-status check are posted. ChargeIds drops
                // repeats, so two charges on order 7 yield the single id 7.
                chargeScope.Charges = chargeList.GetRows().Where(DelegateCache.Instance.IsChargeStatusPending).ToList();
                chargeScope.ChargeIds = chargeScope.Charges.Select(DelegateCache.Instance.GetChargeOrderId).Distinct().ToList();

                var perDiemScope = new PerDiemPostScope();
                perDiemScope.Selection = chargeScope;
                perDiemScope.PerDiemService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PerDiemService>();
                // Disposal waits until the awaited background call has finished, so the service is
                // not disposed while it is in use.
                using (perDiemScope.PerDiemService)
                {
                    await Task.Run(() => perDiemScope.AddToPerDiem());
                }

                var perDiemUpdateScope = new PerDiemUpdateScope();
                perDiemUpdateScope.Selection = chargeScope;
                perDiemUpdateScope.InvoiceChargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceChargeServices>();
                using (perDiemUpdateScope.InvoiceChargeService)
                {
                    // Each step is awaited before the next begins, so per-diem adding, per-diem
                    // setting and billing-status updating never overlap on the shared scope.
                    await Task.Run(() => perDiemUpdateScope.SetChargePerDiem());
                }

                var billingStatusScope = new BillingStatusScope();
                billingStatusScope.Selection = chargeScope;
                billingStatusScope.BillingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
                using (billingStatusScope.BillingOrderService)
                {
                    await Task.Run(() => billingStatusScope.UpdateChargeBillingStatus());
                }

                // Reloads the orders behind the visible invoice rows once all three updates are
                // done; the outstanding-status filter below reads the rows only after this reload.
                await ProcessOrderIdsAsync(invoiceSource.GetVisibleRows().Select(DelegateCache.Instance.ReadInvoiceLisId).ToList());

                chargeScope.PerDiemPatientIds = invoiceSource.GetVisibleRows()
                    .Where(DelegateCache.Instance.IsBillingStatusOutstanding)
                    .Select(DelegateCache.Instance.ReadInvoiceKey)
                    .ToList();
                // The scope's IsPerDiemPatient is the filter predicate, and the scope now carries
                // the outstanding invoice keys collected just above.
                invoiceSource.FilterRows(chargeScope.IsPerDiemPatient);

                RefreshMissingGrid();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Reloads the orders' charges under the splash the caller shows, then clears both grids. The
        /// splash is closed also when the reload throws.
        /// </summary>
        private async Task ReloadOrdersAsync(IEnumerable<int> orderIds)
        {
            try
            {
                await ProcessOrderIdsAsync(orderIds);

                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ApplyInvoiceSelection()
        {
            // Ids are captured before linking so that exactly the same orders are reloaded
            // afterwards.
            var selectedIds = invoiceSource.GetRowIds().ToList();

            // Linking is awaited before the splash appears, so the splash is not shown during it.
            await CaseLinkHelpers.LinkOrderCasesAsync(this, selectedIds.ToArray());

            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await ReloadOrdersAsync(selectedIds);
        }

        private async void SelectOrderDocuments()
        {
            var orderIds = invoiceSource.GetRowIds().ToList();

            // Document selection finishes before the splash opens and the reload starts.
            ExpressDocumentHelper.SelectOrdersDocuments(orderIds, this, null);

            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await ReloadOrdersAsync(orderIds);
        }

        private async void CollectClientPatients()
        {
            var orderIds = invoiceSource.GetRowIds().ToList();
            // The HashSet drops repeats, so three invoice rows for patient 12 give one entry.
            var patientIds = new HashSet<int>(invoiceSource.GetRows().Select(DelegateCache.Instance.GetPatientId));

            // This splash, with its extra text and different flags, is up while the patient
            // selection is edited.
            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Unlocked);

            OrderSelectionHelper.EditPatientSelection(this, patientIds);

            // The splash is shown again with the reload settings, which ReloadOrdersAsync expects
            // to be open.
            SplashHelper.ShowSplashForm(this, true, true,
                ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await ReloadOrdersAsync(orderIds);
        }
    }
}
