/*
 * Toolbar click handlers for batch actions on the invoice grid, each reading row IDs or rows from
 * invoiceSource, opening a modal dialog and then refreshing the affected invoices. Most handlers
 * lock the form behind a splash screen while data loads or updates run, close it before a dialog
 * is shown, and reopen it for the refresh that follows. Handlers that refresh selected data also
 * clear the invoice selection and the charge grid afterwards.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    partial class BillingChargeMenu : ScannerForm // Methode for Extra Feature & Event 
    {
        private async void CloseBatch_Click(object sender, EventArgs e)
        {
            // Materialized once so that processing and the later refresh use exactly the same set
            // of IDs.
            var invoiceIds = invoiceSource.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

            // The splash covers ProcessOrdersAsync and is closed before the returned dialog is
            // shown modally.
            using (var dialog = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, (BillingStatus)7, false))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }

            // A second splash covers the charge refresh that runs after the dialog is dismissed.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await UpdateChargeOrderAsync(invoiceIds, false);

            SplashHelper.CloseSplash(true);
        }

        private async void _UNPstripButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var dialog = new TravelFeeForm2(default(TravelFeeType), null))
            {
                // Subscribed before the dialog is shown, so FeeCalculated events raised while it
                // is open reach OnGridRowSelected.
                dialog.FeeCalculated += OnGridRowSelected;

                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }
        }

        private async void _3in1toolStripButton_Click(object sender, EventArgs e)
        {
            var invoices = invoiceSource.GetRows();

            // True only with exactly one distinct ClientId: clients 5,5 give one group (true), 5,8
            // give two (false), and no rows give zero (false).
            bool sameClient = invoices.GroupBy(r => new { r.ClientId }).Count() == 1; // if all invoices are for a same client

            int[] patientIds = invoices.Select(r => r.PatientID).ToArray();

            using (var dialog = new PatientAddressForm(patientIds, sameClient))
            {
                WinFormsHelpers.ShowDialogTracked(dialog, this);

                // Lazy query that refreshes only visible rows whose patient was passed to the
                // dialog; it runs when UpdateChargeOrderAsync enumerates it.
                var invoiceIds = invoiceSource.GetVisibleRows().Where(r => patientIds.Contains(r.PatientID)).Select(r => r.InvoiceId);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                await UpdateChargeOrderAsync(invoiceIds, false);

                // The selection and charges are cleared after the refresh so the charge grid shows
                // nothing from the old selection.
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void ConfirmAndRun_Click(object sender, EventArgs e)
        {
            var invoiceIds = invoiceSource.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var dialog = new PhysicianGridForm())
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    var orderIds = dialog.GetAllIds().ToList();

                    // With an empty choice the handler returns before any splash is reopened, so
                    // nothing is updated or reloaded.
                    if (!orderIds.Any())
                        return;

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                    // Runs on the thread pool via Task.Run, pairing the dialog's IDs with the
                    // invoice IDs captured before the dialog opened.
                    await Task.Run(new PhysicianOrderUpdater { PhysicianIds = orderIds.ToArray(), OrderIds = invoiceIds.ToList() }.UpdatePhysicians);

                    await ReloadInvoicesAsync(invoiceIds);

                    invoiceGrid.UnSelectAllRow();
                    chargeGrid.Clear();

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void ProcessInvoices_Click(object sender, EventArgs e)
        {
            await OrderFeeWorkflow.ApplyAdditionalFeeAsync(invoiceSource.GetRowIds().ToList(), this);

            // Runs only after the fee workflow completes and reloads all invoices, not just the
            // IDs passed in.
            ReloadAllInvoices();
        }
    }
}
