using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm
    {
        /// <summary>
        /// The invoice grid's Remove item: the selected invoices leave the list and their order
        /// locks are given back (ReleaseOrders), as the twin invoice screens remove rows.
        /// </summary>
        private async void OnPrintClickAsync(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The ids are copied first, because the removal empties the selection they come from.
            int[] invoiceIds = invoiceInsurances.GetRowIds().ToArray();
            invoiceInsurances.FilterRows(invoice => invoiceIds.Contains(invoice.Id));
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();

            await ReleaseOrders(invoiceIds);

            SplashHelper.CloseSplash(true);
        }
    }
}
