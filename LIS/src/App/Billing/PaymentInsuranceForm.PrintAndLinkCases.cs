/*
 * Holds the form's asynchronous helpers for releasing invoice locks and reloading insurance
 * payments, plus the Print and Link Cases button handlers. Each one reads the grid rows, row ids
 * or payment method on the UI thread. It then hands them to background tasks or to document and
 * case-link helper classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        private async Task ReleaseInvoiceLocksAsync(IEnumerable<int> invoiceIds)
        {
            // With no ids, no background lock release call is made.
            if (invoiceIds.Any())
            {
                await Task.Run(() => Controller.ReleaseLocks<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(invoiceIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice));
            }
        }

        private async Task ReloadInsurancesAsync()
        {
            // The rows and payment method are captured on the UI thread so the background tasks
            // don't read controls.
            List<PaymentInsuranceDTO> currentPayments = InvoiceList.GetRows().ToList();
            var paymentMethodInfo = paymentMethodEditor.PaymentMethodInfo;

            await Task.Run(() => UpdatePostedPayments(currentPayments, paymentMethodInfo));

            // This runs only after posted payments are updated, and on the same row list.
            await Task.Run(() => UpdateInvoiceBillingStatus(currentPayments));
        }

        private async void Print_Click(object sender, EventArgs e)
        {
            List<int> selected_objects = InvoiceList.GetRowIds().ToList();
            await LIS.Express.Helpers.ExpressDocumentHelper.SelectTransactionDocuments(this, selected_objects);
        }

        private async void LinkCases_Click(object sender, EventArgs e)
        {
            IEnumerable<int> selected_objects = InvoiceList.GetRowIds();
            await CaseLinkHelpers.LinkTransactionCasesAsync(this, selected_objects);
        }
    }
}
