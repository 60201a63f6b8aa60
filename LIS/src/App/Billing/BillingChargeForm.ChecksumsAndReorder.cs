/*
 * Stamps each invoice with a checksum of its charges, then on a reorder request recomputes it for
 * the visible rows and sends the charges of invoices whose checksum no longer matches to the
 * invoice service. ApplyChecksums must run first, or every visible invoice counts as changed.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        private void ApplyChecksums(IEnumerable<InvoiceClientPatientDTO> invoices)
        {
            foreach (var invoice in invoices)
                invoice.CheckSum = ComputeInvoiceChecksum(invoice);
        }

        private string ComputeChargeChecksum(ChargeClientPatientDTO chargeDto)
        {
            return Checksum.GetCheckSum($"{chargeDto.Modifier}{chargeDto.Price}{chargeDto.NumberOfUnits}");
        }

        /// <summary>
        /// Concatenates each charge's id, CPT code id and order id in list order, so swapping two
        /// charges changes the checksum.
        /// </summary>
        private string ComputeInvoiceChecksum(InvoiceClientPatientDTO invoiceDto)
        {
            var chargesInfo = string.Empty;
            foreach (var chargeDto in invoiceDto.Charges)
            {
                chargesInfo += $"{chargeDto.ChargeId}{chargeDto.CptCodeId}{chargeDto.OrderId}";
            }
            return Checksum.GetCheckSum(chargesInfo);
        }

        /// <summary>
        /// The task argument is ignored, so reordering starts whenever this handler runs.
        /// </summary>
        private void OnReorderRequested(Task task)
        {
            ReorderCharges();
        }

        private void ReorderCharges()
        {
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
            {
                // Only invoices whose stored checksum differs from the recomputed one contribute
                // charges, and the deferred query runs only when the service enumerates it, while
                // the service is still open.
                var charges = invoiceSource.GetVisibleRows().Where(c => c.CheckSum != ComputeInvoiceChecksum(c)).SelectMany(x => x.Charges);
                invoiceService.ReorderCharges(charges);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();

                refreshTimer?.Stop();
                refreshTimer?.Dispose();
            }

            // Cancellation runs even when disposing is false, unlike the component and timer
            // cleanup above.
            cancellation?.Cancel();

            modifiers?.Clear();
            modifiers = null;

            pendingOrderIds?.Clear();
            pendingOrderIds = null;

            excludedIds?.Clear();
            excludedIds = null;

            base.Dispose(disposing);
        }
    }
}
