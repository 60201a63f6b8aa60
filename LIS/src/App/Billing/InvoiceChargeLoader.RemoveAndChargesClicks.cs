/*
 * Handles two button clicks on the invoice charge loader. One removes the visible charges from
 * their invoices and passes the invoices left with no charges to background work. The other opens
 * the billing charge dialog for the visible invoices, then reloads charges and billing data. Both
 * are async void handlers, so their exceptions never reach the caller.
 */
#region Using Directives

using System;

using System.Collections.Generic;

using System.Linq;

using System.Threading;

using System.Threading.Tasks;



using DevExpress.XtraSplashScreen;



using MIVITIX.Core.BusinessLogic.Interfaces;

using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;

using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;



using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;


using MIVITIX.LIS.Environment;



#endregion



namespace App.Billing

{

    internal partial class InvoiceChargeLoader : ScannerForm

    {

        private async void btnRemoveUI_ClickAsync(object sender, EventArgs e)

        {

            List<ChargeClientPatientDTO> la = chargeFilters.GetVisibleRows().ToList();

            List<InvoiceClientPatientDTO> lc = invoiceClientPatients.GetVisibleRows().ToList();



            foreach (var item in la.Where(x => x != null))

            {

                // First throws if no visible invoice holds this charge or a child of it. The match
                // also accepts ParentId, but only charges with this exact ChargeId are removed
                // below.
                var _invoice = lc.First(x => x.Charges.Any(c => c.ParentId == item.ChargeId || c.ChargeId == item.ChargeId));

                List<ChargeClientPatientDTO> lcc = new List<ChargeClientPatientDTO>();

                lcc = _invoice.Charges.ToList();

                lcc.RemoveAll(r => r.ChargeId == item.ChargeId);



                _invoice.Charges = lcc;

            }



            chargeFilters.FilterRows(x => la.Contains(x));

            RefreshChargeGrid();



            // This query is deferred and runs again each time it is used, so both calls below see
            // the invoices whose charge lists are now empty.
            var ls = lc.Where(x => x.Charges.Count == 0).Select(x => x.InvoiceId);

            invoiceClientPatients.FilterRows(x => ls.Contains(x.InvoiceId));



            await this.RunInBackgroundAsync(ls);

            //Ajuste para ouullir elementos seleccionados.

            this.invoiceGrid.UnSelectAllRow();

            NotifyRowSelected();

        }



        private async void btnCharges_ClickAsync(object sender, EventArgs e)

        {

            List<InvoiceClientPatientDTO> invoices = invoiceClientPatients.GetVisibleRows().ToList();

            SplashHelper.ShowSplashForm(this, true, true, "Processing", null, false, false, ParentFormState.Locked);

            // Cancels the current token before the dialog opens, and a new source replaces it once
            // the dialog closes.
            closeCancellation.Cancel();



            using (var chargeForm = new BillingChargeForm(invoices))

            {

                // Closes the splash before the modal dialog opens, so the splash does not stay
                // over the dialog.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(chargeForm, this);

                closeCancellation = new CancellationTokenSource();

                // Not awaited, so the handler goes on while the refresh runs.
                RefreshChargesAsync(closeCancellation.Token);

            }



            SplashHelper.ShowSplashForm(this, true, true, "Processing", null, false, false, ParentFormState.Locked);

            // Passes every invoice id, not only the visible ones.
            await ApplyExpandedIdsAsync(invoiceClientPatients.GetRows().Select(x => x.InvoiceId).ToArray());

            await Task.Run(() => RefreshBillingData());

            SplashHelper.CloseSplash(true);

        }

    }

}
