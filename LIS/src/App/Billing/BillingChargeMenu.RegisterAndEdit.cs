/*
 * Handles two billing-menu actions. Register opens a requisition form for the one visible invoice
 * and, on OK, marks that row complete. Edit acts only when a charge or invoice checksum
 * mismatches: it writes the orders and visible charges back through two services on background
 * threads, then recomputes both checksums for the visible invoices.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingChargeMenu
    {
        #region "Methods"

        private async void RegisterButton_Click(object sender, System.EventArgs e)
        {
            // Single() throws unless exactly one invoice row is visible, so Register assumes a
            // one-invoice view.
            var invoice = this.invoiceSource.GetVisibleRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);

            using (var frm = new OrderRequisitionForm2())
            {
                // The splash only spans creating the form and is closed before the form is
                // awaited.
                SplashHelper.CloseSplash(true);
                await frm.ShowOrder(this, OrderEditSource.Invoice, invoice.Id, true);

                if (frm.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                    // Only the in-memory row is changed; RefreshView then redraws the grid with
                    // the new status.
                    invoice.OrderJobStatus = OrderRequisitionStatus.COMPLETE;
                    this.invoiceSource.RefreshView();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void EditButton_Click()
        {
            var data = new LoadInvoicesData();
            // When neither checksum differs, nothing is sent and Updated is left as it was.
            if (this.HasChargeChecksumMismatch() || this.HasInvoiceChecksumMismatch())
            {
                // Apply stays disabled from here until the write-back and checksum refresh finish.
                this.applyButton.Enabled = false;
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, true, ParentFormState.Unlocked);

                // Ids come from all invoice rows, but charges come only from visible rows.
                data.OrderIdList = this.invoiceSource.GetRowIds().ToList();
                data.Charges = this.chargeSource.GetVisibleRows().ToList();
                // Order charges are written before modifier charges; each call runs on the thread
                // pool and is awaited in turn.
                await Task.Run(() => data.UpdateOrderChargesInService());
                await Task.Run(() => data.UpdateModifierChargesInService());
                var invoices = this.invoiceSource.GetVisibleRows().ToList();

                this.UpdateChargeChecksums(invoices);
                this.UpdateInvoiceChecksums(invoices);

                this.Updated = true;
                this.applyButton.Enabled = true;
                SplashHelper.CloseSplash(true);
            }
        }

        #endregion

        /// <summary>
        /// The orders and charges of the screen, written back when a checksum shows a change.
        /// </summary>
        private sealed class LoadInvoicesData
        {
            /// <summary>
            /// Both lists must be set before either update method is called.
            /// </summary>
            public List<int> OrderIdList;
            public List<ChargeClientPatientDTO> Charges;

            internal void UpdateOrderChargesInService()
            {
                // Each update creates its own service and disposes it when the call returns.
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
                {
                    service.UpdateOrderCharges(OrderIdList, Charges);
                }
            }

            internal void UpdateModifierChargesInService()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierChargeServices>())
                {
                    service.UpdateModifierCharges(Charges);
                }
            }
        }
    }
}
