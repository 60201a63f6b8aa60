/*
 * Resets and re-announces row selections across the invoice and charge grids, and passes grid edit
 * and refresh events on to other handlers of this form. ResetSelections reapplies the invoice
 * filter and clears the charge and express grids.
 */
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private void ResetSelections()
        {
            invoiceGrid.AddFilters(new Func<InvoiceInsuranceDTO, bool>[] { invoiceFilter });
            chargeGrid.SaveLayout(false);
            chargeGrid.UnSelectAllRow();
            expressGrid.UnSelectAllRow();
            expressGrid.Clear();
        }

        private void NotifyRowsSelected()
        {
            var row1 = invoiceGrid.GetSelectedCount();
            var items1 = invoiceGrid.GetRows();
            // The row-selected handler is called directly with the invoice grid's current selected
            // count and rows.
            gvInvoiceInsurance_RowSelected(invoiceGrid.GetGridView(), new RowselectedEventArgs(null, row1, items1));
            var row = this.chargeGrid2.GetSelectedCount();
            var items = this.chargeGrid2.GetRows();
            OnRowSelected(this.chargeGrid2.GetGridView(), new RowselectedEventArgs(null, row, items));
        }

        private void OnGridEditValueChanged(object sender, StatusEventArgs e)
        {
            // Each edit-value change is handed to AddTravelFeeOrder.
            AddTravelFeeOrder(e);
        }

        private void OnRefreshRequested()
        {
            ReorderCharges();
        }

    }
}
