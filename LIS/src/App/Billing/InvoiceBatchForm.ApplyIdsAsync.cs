using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        /// <summary>
        /// Reloads the invoices with the given ids after an action changed them: their rows are
        /// removed and the freshly loaded copies added (as AppendInvoices loads them), then the
        /// invoice filter is applied again. An empty id list changes nothing.
        /// </summary>
        private async Task ApplyIdsAsync(IEnumerable<int> ids)
        {
            var idList = ids.Distinct().ToList();
            if (!idList.Any())
            {
                return;
            }

            var loader = new InvoiceByIdLoader();
            loader.InvoiceIds = idList;
            loader.ResponsibilityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientResponsabilityService>();
            using (loader.ResponsibilityService)
            {
                List<InvoiceClientPatientDTO> invoices = await Task.Run(loader.LoadInvoicesById);
                invoiceList.FilterRows(invoice => idList.Contains(invoice.Id));
                invoiceList.AddRange(invoices);
                RecalculateCharges(invoices);
                RecalculateInvoiceChecksums(invoices);
            }

            ApplyInvoiceFilter();
        }
    }
}
