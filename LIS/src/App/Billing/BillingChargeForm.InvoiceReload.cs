namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    internal partial class BillingChargeForm
    {
        /// <summary>
        /// Clears the charge grid before the invoice rows are reloaded, so no charge of the old rows
        /// stays on screen while the invoices load.
        /// </summary>
        private void BeginReload()
        {
            chargeGrid.Clear();
        }

        /// <summary>
        /// Loads the invoices of the given orders from the invoice service, the same way
        /// OnReloadChargesClick does, off the UI thread.
        /// </summary>
        private async Task<List<InvoiceClientPatientDTO>> LoadInvoicesAsync(List<int> orderIds)
        {
            InvoiceLoader invoiceLoader = new InvoiceLoader();
            invoiceLoader.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();
            using (invoiceLoader.InvoiceService)
            {
                invoiceLoader.OrderIds = orderIds;
                return await Task.Run(() => invoiceLoader.LoadInvoices());
            }
        }

        /// <summary>
        /// Puts the charges fetched for completed orders on their invoice rows, takes those orders
        /// off the pending list and reloads the charge grid from the selected invoices.
        /// </summary>
        private void ApplyCharges(Dictionary<int, List<ChargeClientPatientDTO>> chargesByOrderIds)
        {
            foreach (var invoice in invoiceSource.GetVisibleRows().Where(k => chargesByOrderIds.ContainsKey(k.Id)))
            {
                invoice.Charges = chargesByOrderIds[invoice.Id];
                invoice.JobCompleted = true;
                pendingOrderIds.Remove(invoice.Id);
            }
            invoiceSource.RefreshView();
            LoadChargesFromInvoicesAsync();
        }
    }
}
