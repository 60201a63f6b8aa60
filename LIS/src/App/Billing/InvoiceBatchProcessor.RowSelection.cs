/*
 * Sends the visible charge rows back to the invoice service for the listed orders, and reacts when
 * grid rows are selected or deselected. Both paths then refresh derived state: checksums after the
 * charge update, and buttons plus balance after a selection change.
 */
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        private async void ClearSelection()
        {
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, true, ParentFormState.Unlocked);
            var orderIds = this.fieldAccess.GetRowIds().ToList();
            var charges = this.chargeBinding.GetVisibleRows().ToList();
            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                // Runs the blocking service update on a worker thread, and the service is disposed
                // only after the awaited call finishes.
                await Task.Run(() => invoiceService.UpdateOrderCharges(orderIds, charges));
            }
            // Rows are read only after the update completes, so both checksum passes see the grid
            // as it stands afterwards.
            var invoiceRows = this.fieldAccess.GetRows().ToList();
            this.UpdateChargeChecksums(invoiceRows);
            this.UpdateInvoiceChecksums(invoiceRows);
            SplashHelper.CloseSplash(true);
        }

        private async void OnRowSelected(
            object sender,
            bool @checked,
            RowselectedEventArgs e,
            object token
        )
        {
            // This is also true for an empty list, because All returns true on an empty sequence.
            bool allOpen = e.ListDto.Cast<InvoiceClientPatientDTO>().All(d => d.IsOpen);
            int rowCount = e.RowCount;
            bool isSingleSelection = rowCount == 1;
            bool hasSelection = rowCount > 0;
            this.UpdateButtonStates(isSingleSelection, hasSelection, allOpen);

            if (hasSelection)
                await this.ReloadAsync(false);
            else
            {
                this.messageLabel.Text = this.FormatTotal(decimal.Zero);
                this.chargeGrid.Clear();
            }

            // Button states are set again after the await, so they hold once the reload or clear
            // has run.
            this.UpdateButtonStates(isSingleSelection, hasSelection, allOpen);
            this.UpdateBalance(token);
        }
    }
}
