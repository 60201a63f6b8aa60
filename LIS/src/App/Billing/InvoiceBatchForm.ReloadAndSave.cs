/*
 * Fills and reloads the invoice batch screen's charge and invoice lists. Charges come from the
 * visible invoice rows, are optionally narrowed on a worker thread, and are bound to the charge
 * list. Reloading gathers invoice ids from the list, loads invoices off the UI thread through a
 * patient service that is disposed afterward, and applies the results on the UI thread. Saving
 * runs invoice processing behind a splash form that locks the parent form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    partial class InvoiceBatchForm : ScannerForm
    {
        private async void ShowInvoiceCharges()
        {
            InvoiceCollectionClosure closure = new InvoiceCollectionClosure();
            closure.View = this;
            closure.Invoices = invoiceList.GetVisibleRows();
            // The unselected filter runs on a worker thread only when some visible invoice matches
            // IsNotJobStatusThree, and the charges below are read from closure.Invoices after it
            // finishes.
            if (closure.Invoices.Any(DelegateCache.Instance.IsNotJobStatusThree))
            {
                await Task.Run(() => closure.ApplyUnselectedFilter());
            }
            // Flattens each invoice's charges into one list, so invoices with three and two
            // charges give five rows.
            List<ChargeClientPatientDTO> charges = closure.Invoices
                .SelectMany<InvoiceClientPatientDTO, ChargeClientPatientDTO>(DelegateCache.Instance.GetCharges)
                .ToList();
            chargeList.BindRows(charges);
            chargeList.ResetLayout();
            // Without edit rights the charge list is limited to one status, and the ResetFilter
            // call above resets any earlier layout first.
            if (!isEditAllowed)
            {
                string statusField = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(x => x.Status);
                // The filter text joins resource strings around the Status field path and the
                // upper-cased Pending status name.
                string filter = ResourceStrings.GetString2(263271) + statusField + ResourceStrings.GetString2(338740) + BillingChargeStatus.Pending.ToString().ToUpper() + ResourceStrings.GetString2(329880);
                chargeList.SortBy(statusField, filter);
            }
            chargeGrid.UnSelectAllRow();
        }

        private async Task ReloadInvoicesAsync(bool isForced)
        {
            ChargeContext filter = new ChargeContext();
            filter.IsFiltered = isForced;
            filter.View = this;
            filter.Ids = invoiceList.GetColumnValues<int>(ResourceStrings.GetString2(408553)).ToArray();
            // The filter is applied on the UI thread before the load starts.
            InvokeOnUiThread3(filter.Apply);
            InvoiceIdsLoader loader = new InvoiceIdsLoader();
            loader.Context = filter;
            loader.PatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();
            // The patient service is disposed when the block ends, also if loading throws.
            using (loader.PatientService)
            {
                InvoiceRefresher refresher = new InvoiceRefresher();
                refresher.Loader = loader;
                // Loading runs on a worker thread, and Refresh is then sent back to the UI thread.
                refresher.Invoices = await Task.Run(() => refresher.Loader.LoadInvoices());
                InvokeOnUiThread3(refresher.Refresh);
            }
        }

        private async void SaveAndRefreshInvoices()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Locked);
            // The invoice filter is applied and the splash closed only after processing completes.
            await ProcessInvoicesAsync(true, false);
            ApplyInvoiceFilter();
            SplashHelper.CloseSplash(true);
        }
    }
}
