/*
 * Runs an order-charge update on a worker thread behind a locked splash screen, then recomputes
 * and applies checksums for the visible invoice rows. Inputs are gathered into a context before
 * the task starts.
 */
namespace App.Billing
{
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Core;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    internal partial class BillingChargeForm
    {
        private async void ClearSelection()
        {
            ClearSelectionContext context = new ClearSelectionContext();
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, true, ParentFormState.Locked);
            // ToList copies the row ids and charges on the calling thread, so the background
            // update works on a snapshot.
            context.OrderIds = this.invoiceSource.GetRowIds().ToList();
            context.Charges = this.chargeList.GetRows().ToList();
            context.InvoiceClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();

            try
            {
                // Awaiting resumes here after the update, so the grid reads below run after it.
                await Task.Run(new Action(context.UpdateOrderCharges));
            }
            finally
            {
                // The service is disposed whether the update finishes or throws.
                if (context.InvoiceClientService != null)
                    ((IDisposable)context.InvoiceClientService).Dispose();
            }

            List<InvoiceClientPatientDTO> invoices = this.invoiceSource.GetVisibleRows().ToList();

            // Checksums are recomputed before they are applied.
            this.UpdateChargeChecksums(invoices);
            this.ApplyChecksums(invoices);
            SplashHelper.CloseSplash(true);
        }

    }
}
