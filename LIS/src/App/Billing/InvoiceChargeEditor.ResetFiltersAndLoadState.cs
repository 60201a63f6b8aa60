/*
 * Resets the invoice and charge grids to their stored filters and turns off editing, re-raises the
 * selection handlers with each grid's current selection, and routes a finished load task to its
 * completion handlers. Resetting the invoice filter also empties the charge grid and refreshes its
 * selection state.
 */
namespace App.Billing
{
    using LIS.Express.Core.ExpressGridEditEntity;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    internal partial class InvoiceChargeEditor : ScannerForm
    {
        #region Methods

        /// <summary>
        ///     Resets the filter on the charge grid.
        /// </summary>
        private void ResetChargeFilter()
        {
            // Re-applies the stored charge filter, then ends editing before the selection toggle
            // runs.
            charges.AddFilters(new[] { chargeFilter });

            charges.IsEditing = false;
            ToggleChargeSelection();
        }

        /// <summary>
        ///     Resets the filter on the invoice grid.
        /// </summary>
        private void ResetInvoiceFilter()
        {
            invoices.AddFilters(new[] { invoiceFilter });

            invoices.IsEditing = false;
            ToggleInvoiceSelection();
            // The charge grid is cleared after the invoice reset, so the following toggle sees an
            // empty grid.
            chargeGrid.Clear();
            ToggleChargeSelection();
        }

        private void NotifySelectionChanged()
        {
            int invoiceCount = invoices.GetSelectedCount();
            IEnumerable<InvoiceClientPatientDTO> invoiceRows = invoices.GetRows();
            // Passes a null row with the live selected count and rows, so the handler recomputes
            // from the grid's current state.
            OnRowSelectionChanged(invoices.GetGridView(), new RowselectedEventArgs(null, invoiceCount, invoiceRows));

            int chargeCount = charges.GetSelectedCount();
            IEnumerable<ChargeClientPatientDTO> chargeRows = charges.GetRows();
            HandleRowSelected(charges.GetGridView(), new RowselectedEventArgs(null, chargeCount, chargeRows));
        }

        #endregion

        #region Event Handlers

        private void HandleRowSelected(object sender, StatusEventArgs e)
        {
            PrintAddedChargesSlipClick(e);
        }

        private void OnLoadCompleted(Task task)
        {
            if (task.IsFaulted)
            {
                OnPreviousLoadCompleted(task);
            }

            // The checks are not exclusive: a faulted task also reports IsCompleted, so a failed
            // load runs both handlers.
            if (task.IsCompleted)
            {
                OnLoadCompleted2(task);
            }
        }

        private void ResetLoadingState()
        {
            // The chained assignment hides both the status label and the progress bar.
            statusLabel.Visible = progressBar.Visible = false;
            invoices.IsEditing = false;
            UpdateChargeChecksums(null);
            UpdateInvoiceChecksums(null);
            invoiceGrid.EnableSelectAll(true);
        }

        #endregion
    }
}
