using System;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// Resets GridView filters and selections to default values.
        /// Preserves the data already loaded in GridView
        /// </summary>
        private void ResetChargeSelection()
        {
            // Only the filter is reset here; the rows already loaded in chargeGrid2 stay in place.
            this.chargeSource.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { this.chargeFilter });

            this.chargeGrid2.EnableSelectAll(true);

            this.chargeGrid2.UnSelectAllRow();
        }

        /// <summary>
        /// Resets GridView filters,selections and clears the grid view data.
        /// </summary>
        private void ResetInvoiceSelection()
        {
            this.invoiceSource.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { this.invoiceFilter });
            this.chargeGrid.EnableSelectAll(true);
            this.chargeGrid.UnSelectAllRow();

            // Unlike ResetChargeSelection, this also empties the second charge grid, so its rows
            // are not kept.
            this.chargeGrid2.UnSelectAllRow();
            this.chargeGrid2.Clear();
        }

        private void OnSelectionChanged(Object sender, StatusEventArgs e)
        {
            this.GenerateTravelFeeBilling(e);
        }

        /// <summary>
        /// Evaluates the task and provides user interaction with results
        /// </summary>
        private void OnLoadTaskCompleted(Task task)
        {
            // A canceled task skips this branch but still passes the IsCompleted check below.
            if (task.IsFaulted)
            {
                this.OnChargesLoaded(task);
            }

            // A faulted task also reports IsCompleted, so a faulted task reaches both
            // OnChargesLoaded and OnInvoicesLoaded, in that order.
            if (task.IsCompleted)
            {
                this.OnInvoicesLoaded(task);
            }

            return;
        }

        private void HideProgress()
        {
            this.statusLabel.Visible = false;
            this.progressBar.Visible = false;
            // Rows are re-enabled once progress is hidden, before the checksums are recalculated.
            this.chargeGrid.EnableSelectAll(true);
            this.RecalculateChargeChecksums(null);
            this.RecalculateInvoiceChecksums(null);
        }
    }
}
