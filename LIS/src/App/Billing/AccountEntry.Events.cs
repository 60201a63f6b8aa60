/*
 * Supports the insurance billing form by resetting its invoice and charge grids, re-running its
 * row-selection handlers, reacting to a finished load task and hiding the loading indicator,
 * mostly by delegating to other form members.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using LIS.Express.Core.ExpressGridEditEntity;
using DevExpress.XtraEditors.Repository;


namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        /// <summary>
        /// Reapplies the invoice filter, saves the charge layout, clears the second charge grid,
        /// and toggles invoice selection before the clear and charge selection after it.
        /// </summary>
        private void ResetInvoiceGrids()
        {
            invoiceInsurances.AddFilters(new Func<InvoiceInsuranceDTO, bool>[] { invoiceFilter });
            chargeGrid.SaveLayout(false);
            ToggleInvoiceSelection();
            chargeGrid2.Clear();
            ToggleChargeSelection();
        }

        /// <summary>
        /// Feeds each grid's selected count and rows straight into its selection handler, so
        /// dependent state is recomputed without a user click.
        /// </summary>
        private void RaiseRowSelectedEvents()
        {
            int InvoiceSelectedIndex = invoiceInsurances.GetSelectedCount();
            var _invoiceItems = invoiceInsurances.GetRows();
            OnInsuranceListGridViewRowSelected(invoiceInsurances.GetGridView(), new RowselectedEventArgs(null, InvoiceSelectedIndex, _invoiceItems));

            int ChargeselectedIndex = chargeInsurances.GetSelectedCount();
            var _chargeItems = chargeInsurances.GetRows();
            OnChargeRowSelected(chargeInsurances.GetGridView(), new RowselectedEventArgs(null, ChargeselectedIndex, _chargeItems));
        }

        private void HandleRowSelected(object sender, StatusEventArgs e)
        {
            AddTravelFee(e);
        }

        private void RefreshInsuranceData()
        {
            ReorderCharges();
        }

        private void OnLoadTaskContinued(Task task)
        {
            // A faulted task also reports IsCompleted, so a fault runs ReloadAfterTask and then
            // OnLoadCompleted.
            if (task.IsFaulted)
            {
                ReloadAfterTask(task);
            }
            if (task.IsCompleted)
            {
                OnLoadCompleted(task);
            }
        }

        private void HideLoadingIndicator()
        {
            statusLabel.Visible = false;
            progressBar.Visible = false;
            chargeGrid.SaveLayout(false);
            // Both checksum updates receive null.
            UpdateChargeChecksums(null);
            UpdateInvoiceChecksums(null);
            chargeGrid.EnableSelectAll(true);
        }
    }
}
