/*
 * Loads charges for the editor's invoice rows and attaches them to the invoices, showing a splash
 * form while the work runs. ApplyCharges fetches charges for the row ids and gives each visible
 * invoice only the charges for its client. LoadCharges processes the row ids, or the visible
 * invoice ids when there are none. Charge creation and logging run through Task.Run, off the
 * calling thread.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        #region Event Methods

        private async void ApplyCharges()
        {
            // While loading, nothing runs: no splash form is shown and no charges are fetched.
            if (IsLoading) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var invoiceIds = invoices.GetRowIds().ToList();
            var chargeForInvoices = await GetChargesAsync(invoiceIds, false);
            var invoiceList = invoices.GetVisibleRows().ToList();
            foreach (var invoice in invoiceList)
                invoice.Charges = chargeForInvoices.Where(charge => charge.ClientId == invoice.ClientId).ToList();
            LoadCharges(invoiceList);
            SplashHelper.CloseSplash(true);
        }

        private async void ProcessClient(int clientId)
        {
            // Clients with no invoice for the order are skipped; otherwise loading, status update
            // and logging run in that order, each awaited.
            if (!HasInvoiceForOrder(clientId)) return;

            await RunLoadAsync(new[] {clientId});
            await SetOrderStatusAsync(clientId);
            await Task.Run(() => MIVITIX.LIS.Logging.NLog.LISLogger.WriteInfoLog(string.Format(ResourceStrings.GetString2(408789), clientId)));
        }

        private async Task SaveIdsAsync(IEnumerable<int> ids)
        {
            await RunInBackgroundAsync(ids);
            // The refresh starts only after CreateCharges has finished on the thread pool.
            await RefreshCharges(ids.ToList());
        }

        private static async Task RunInBackgroundAsync(IEnumerable<int> ids)
        {
            await Task.Run(() => CreateCharges(ids));
        }

        private async void LoadCharges(bool forceRefresh)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Unlocked);
            var invoiceIds = invoices.GetRowIds().ToList();
            if (invoiceIds.Any())
            {
                await ProcessIdsAsync(invoiceIds, forceRefresh);
            }
            else
            {
                // Used when GetRowIds yields no ids, so the ids come from the visible rows
                // instead.
                var invoiceIdArray = (from invoice in invoices.GetVisibleRows() select invoice.Id).ToArray();
                await ProcessIdsAsync(invoiceIdArray, forceRefresh);
            }

            // The view refresh and splash close wait until processing has finished.
            RefreshInvoiceView();
            SplashHelper.CloseSplash(true);
        }

        #endregion Event Methods
    }
}
