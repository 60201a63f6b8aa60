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
        private async Task UpdateChargeOrderAsync(IEnumerable<int> invoiceIds, bool forceReload)
        {
            // The invoices are reloaded with their charges, as the sibling edit actions do.
            await ReloadInvoicesAsync(invoiceIds);
        }
    }
}
