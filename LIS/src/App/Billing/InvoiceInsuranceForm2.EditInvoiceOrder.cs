/*
 * Lets the user edit the one invoice in the invoice grid through a modal order requisition form,
 * and saves the visible charge rows through an insurance invoice service. A locked splash covers
 * each slow step. After an edit is confirmed, only that invoice is reloaded and the charge
 * selection is cleared. Saving runs off the UI thread, then charge and invoice checksums are
 * refreshed and Updated is set.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing;

internal partial class InvoiceInsuranceForm2
{
    private async void EditInvoiceOrder()
    {
        // Single throws unless the grid holds exactly one row, so editing requires one invoice.
        var invoice = invoiceGrid.GetRows().Single();
        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Locked);

        using (var orderForm = new OrderRequisitionForm2())
        {
            // The splash covers only the form's construction and is closed before the modal dialog
            // opens.
            SplashHelper.CloseSplash(true);
            await orderForm.ShowOrder(this, OrderEditSource.Default, invoice.Id, true);

            if (orderForm.DialogResult == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // Only the edited invoice id is reloaded, not the whole grid.
                await LoadInvoicesAsync(new[] { invoice.Id });
                chargeGrid.UnSelectAllRow();
                expressGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
    }

    private async void SaveCharges()
    {
        var loadContext = new LoadContext();
        SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409512), false, true, ParentFormState.Locked);
        loadContext.OrderIds = invoiceGrid.GetRowIds().ToList();
        loadContext.OrderCharges = chargeGrid2.GetVisibleRows().ToList();
        loadContext.InvoiceInsuranceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>();

        // The service is disposed once the background save finishes, before checksums are
        // recomputed.
        using (loadContext.InvoiceInsuranceService)
        {
            await Task.Run(loadContext.SaveOrderCharges);
        }

        // Checksums are taken from the grid rows after the save.
        var invoices = invoiceGrid.GetRows();
        UpdateChargeChecksums(invoices);
        UpdateInvoiceChecksums(invoices);
        Updated = true;
        SplashHelper.CloseSplash(true);
    }
}
