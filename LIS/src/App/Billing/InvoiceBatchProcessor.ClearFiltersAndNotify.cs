/*
 * Resets the filter and row selection on the invoice and charge grids, and reports each grid's
 * current selection to its row-selected handler. Resetting invoices also empties the charge grid,
 * but resetting charges leaves the invoice grid alone.
 */
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        private void ClearChargeFilter()
        {
            // Passes only the stored charge filter, then saves the layout and clears every
            // selection.
            chargeBinding.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });
            chargeGrid.SaveLayout(false);
            chargeGrid.UnSelectAllRow();
        }

        private void ClearInvoiceFilter()
        {
            fieldAccess.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
            // The charge grid is also unselected and emptied, so no charges stay shown after the
            // invoice reset.
            chargeGrid.UnSelectAllRow();
            chargeGrid.Clear();
        }

        private void NotifyRowsSelected()
        {
            var totalSelectedInvoices = fieldAccess.GetSelectedCount();
            var selectedInvoices = fieldAccess.GetRows();
            // Each grid's own selected count and rows are reported, with invoices going to
            // OnRowSelected2 and charges to OnRowSelected.
            OnRowSelected2(fieldAccess.GetGridView(),
                           new RowselectedEventArgs(null, totalSelectedInvoices, selectedInvoices));

            var totalSelectedCharges = chargeBinding.GetSelectedCount();
            var selectedCharges = chargeBinding.GetRows();
            OnRowSelected(chargeBinding.GetGridView(),
                          new RowselectedEventArgs(null, totalSelectedCharges, selectedCharges));
        }

        private void HandleRowSelected(object sender, StatusEventArgs e)
        {
            AddTravelFeeOrders(e);
        }
    }
}
