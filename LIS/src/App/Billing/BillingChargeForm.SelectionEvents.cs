/*
 * Re-applies the invoice and charge filters and clears grid selections, replays current selection
 * counts and rows to the row-selected handlers, and routes status changes to travel-fee handling.
 */
using System;
using System.Collections.Generic;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        #region Helper Methods

        private void ResetChargeSelection()
        {
            chargeList.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });
            chargeGrid.SaveLayout(false);
            chargeGrid.UnSelectAllRow();
        }

        private void ResetInvoiceSelection()
        {
            // Unlike ResetChargeSelection, this also unselects and clears the charge grid after
            // resetting the invoice grid.
            invoiceSource.AddFilters(new Func<InvoiceClientPatientDTO, bool>[] { invoiceFilter });
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
            chargeGrid.UnSelectAllRow();
            chargeGrid.Clear();
        }

        private void ClearSelections()
        {
            // Only reorders charges, and no grid selection is cleared here.
            ReorderCharges();
        }

        private void NotifyRowsSelected()
        {
            // Invoice state is sent before charge state, and each event carries a null first
            // argument, the selected count and every row from GetRows.
            int selectedRow = invoiceSource.GetSelectedCount();
            IEnumerable<InvoiceClientPatientDTO> invoices = invoiceSource.GetRows();
            OnGridRowSelected(invoiceSource.GetGridView(), new RowselectedEventArgs(null,
                selectedRow,
                invoices
            ));

            int selectedRowCharge = chargeList.GetSelectedCount();
            IEnumerable<ChargeClientPatientDTO> chargeClientPatientDtos = chargeList.GetRows();
            OnRowSelected(chargeList.GetGridView(), new RowselectedEventArgs(null,
                selectedRowCharge,
                chargeClientPatientDtos
            ));
        }

        private void OnSelectionChanged(object sender, StatusEventArgs e)
        {
            // Every status change is forwarded unchanged to ApplyTravelFees.
            ApplyTravelFees(e);
        }

        #endregion Helper Methods
    }
}
