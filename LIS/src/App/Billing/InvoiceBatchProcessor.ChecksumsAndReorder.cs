/*
 * Stamps checksums on the visible invoice rows and their charges, so that closing the form can
 * spot edits made since the last stamp; it also sends the visible charges to the invoice service
 * after a reorder task finishes. A charge checksum covers modifier, price and unit count. An
 * invoice checksum covers its charges' ids, CPT codes and orders, so adding, removing or
 * reordering charges changes its input. The Update methods set the stamps and the HasStale methods
 * compare against them.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (!e.Cancel)
                {
                    // The dialog appears only if some checksum no longer matches. The invoice
                    // check is skipped when a charge is already stale. The close is cancelled only
                    // when the user answers No.
                    e.Cancel = (HasStaleCharges() || HasStaleInvoices()) && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
                }

                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. A failure before the base call means
                // base OnClosing is skipped.
                LISLogger.WriteErrorLog(ex, null);
            }
        }

        private bool HasStaleCharges()
        {
            // Checks every charge of every visible row, and stops at the first mismatch.
            return fieldAccess.GetVisibleRows().SelectMany(x => x.Charges).Any(z => !ComputeChargeChecksum(z).Equals(z.CheckSum));
        }

        private bool HasStaleInvoices()
        {
            return fieldAccess.GetVisibleRows().ToList().Any(x => !ComputeInvoiceChecksum(x).Equals(x.CheckSum));
        }

        private void UpdateChargeChecksums(IEnumerable<InvoiceClientPatientDTO> invoices)
        {
            foreach (var invoice in invoices.SelectMany(x => x.Charges))
            {
                invoice.CheckSum = ComputeChargeChecksum(invoice);
            }
        }

        private void UpdateInvoiceChecksums(IEnumerable<InvoiceClientPatientDTO> invoices)
        {
            using (var enumerator = invoices.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.CheckSum = ComputeInvoiceChecksum(enumerator.Current);
                }
            }
        }

        private string ComputeChargeChecksum(ChargeClientPatientDTO chargeToCompute) => MIVITIX.Core.BusinessLogic.Utils.Checksum.GetCheckSum($"{chargeToCompute.Modifier}{chargeToCompute.Price}{chargeToCompute.NumberOfUnits}");

        private string ComputeInvoiceChecksum(InvoiceClientPatientDTO invoiceToCompute)
        {
            string mergedCharges = string.Empty;

            using (var enumerator = invoiceToCompute.Charges.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ChargeClientPatientDTO current = enumerator.Current;
                    // Values are joined with no separator; for example, ChargeId 1, CptCodeId 23
                    // and OrderId 4 give "1234".
                    mergedCharges += $"{current.ChargeId}{current.CptCodeId}{current.OrderId}";
                }

            }

            return MIVITIX.Core.BusinessLogic.Utils.Checksum.GetCheckSum(mergedCharges);
        }

        /// <summary>
        /// The task's status and result are not inspected, so the reorder runs whether it succeeded
        /// or not.
        /// </summary>
        private void OnReorderCompleted(Task task)
        {
            ReorderInvoiceCharges();
        }

        private void ReorderInvoiceCharges()
        {
            using (var otherService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                // Charges are sent in visible-row order and then in each row's charge order.
                otherService.ReorderCharges(fieldAccess.GetVisibleRows().Where(x => x.Charges.Any()).SelectMany(x => x.Charges));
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

            // Runs whatever the disposing flag is, so pending work is cancelled on either dispose
            // path.
            cancelSource?.Cancel();

            modifiers?.Clear();
            modifiers = null;

            pendingIds?.Clear();
            pendingIds = null;

            processedIds?.Clear();
            processedIds = null;

            base.Dispose(disposing);
        }
    }
}
