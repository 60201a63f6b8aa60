// Another version's members of BillingChargeMenu: they use ChargeClientPatientDTO.InvoiceClientPatientGuidId and SaveChargesAsync, which exist nowhere; nothing in the program calls them. Out of the build (README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class BillingChargeMenu : ScannerForm
    {
        private async void OnShow(object sender, EventArgs e)
        {
            #region LoadingBase
            // The whole load is skipped while IsLoading is set, and the splash is then never
            // shown.
            if (!IsLoading)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                var invoiceGuidIds = invoiceSource.GetRowIds().ToList();
                // Charges for all selected invoices are fetched in one call and split per invoice
                // below.
                var invoiceFilterClientPatientInvoiceCopyList = await GetChargesAsync(invoiceGuidIds, false);
                var clientPatientInvoiceList = invoiceSource.GetRows().ToList();
                foreach (var clientPatientInvoiceItem in clientPatientInvoiceList)
                {
                    // Charges are matched on InvoiceClientPatientGuidId against the invoice's
                    // ClientPatientGuidId. An invoice with no match gets an empty list, never
                    // null.
                    var charges = invoiceFilterClientPatientInvoiceCopyList.Where(i =>
                        i.InvoiceClientPatientGuidId == clientPatientInvoiceItem.ClientPatientGuidId).ToList();
                    clientPatientInvoiceItem.Charges = charges;
                }
                // This runs only after every invoice has its Charges assigned.
                LoadChargesFor(clientPatientInvoiceList);
                SplashHelper.CloseSplash(true);
            }
            #endregion
        }

        private async void RefreshCharges(int invoiceId)
        {
            var scope = new BatchScope { ProcessedCount = invoiceId };
            // Nothing happens unless an invoice exists for this id.
            if (HasInvoiceFor(scope.ProcessedCount))
            {
                // The charges are loaded before the reload, and logging waits for both.
                await LoadChargesAsync(new[] { scope.ProcessedCount });
                await ReloadChargeAsync(scope.ProcessedCount);
                await Task.Run(() => scope.LogProcessedCount());
            }
        }

        private async Task LoadChargesAsync(IEnumerable<int> chargeIds)
        {
            // Charges are applied before they are saved. Both calls get the same ids.
            await ApplyChargesAsync(chargeIds);
            await SaveChargesAsync(chargeIds.ToList());
        }

        private async Task ApplyChargesAsync(IEnumerable<int> chargeIds)
        {
            var scope = new BackgroundWorkScope { Ids = chargeIds };
            await Task.Run(() => scope.CreateCharges());
        }
    }
}
