using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class BillingChargeMenu
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each partition of ids is passed on as it is.
            /// </summary>
            internal IEnumerable<int> PassThroughIds(IEnumerable<int> ids)
            {
                return ids;
            }
        }

        /// <summary>
        /// Loads the invoice rows of the given orders on a worker thread, like GetChargesAsync does for their charges.
        /// </summary>
        private Task<IList<InvoiceClientPatientDTO>> LoadInvoicesInBackground(IEnumerable<int> invoiceIds)
        {
            return Task.Run(() =>
            {
                using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientServices>())
                {
                    return invoiceService.GetClientInvoices(invoiceIds);
                }
            });
        }

        /// <summary>
        /// The charge grid's reload button reloads the charges of the selected invoices (all
        /// invoices when none is selected), recalculating them.
        /// </summary>
        private void OnChargeGridReload(object sender, EventArgs e)
        {
            LoadCharges(true);
        }

        /// <summary>
        /// Sets the checked charges to no charge; the cancel-no-charge item sets them back to pending.
        /// </summary>
        private async void OnSetNoChargeClick(object sender, EventArgs e)
        {
            await ChangeChargeStatusAsync(BillingChargeStatus.NoCharge);
        }
    }
}
