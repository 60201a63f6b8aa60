/*
 * Loads insurance invoices and their charges into the billing form's grids, and adds travel fees
 * for the ids the invoice grid reports. Each entry point gets invoice ids, either passed in or
 * read from invoiceInsurances, awaits an asynchronous load and then reapplies the grid filters.
 * The async void handlers lock the form behind a splash screen until their awaited work ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        public async void ReloadCharges(bool confirmed)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            var ids = invoiceInsurances.GetRowIds().ToList();
            diagnosisLookUpEditors?.Clear();
            // When the invoice grid reports no row ids, charges are reloaded for every visible
            // invoice instead.
            if (ids.Any())
            {
                await SelectChargesAsync(ids, confirmed);
            }
            else
            {
                var allIds = invoiceInsurances.GetVisibleRows().Select((invoice) => invoice.Id).ToArray();
                await SelectChargesAsync(allIds, confirmed);
            }
            ApplyFilters();
            SplashHelper.CloseSplash(true);
        }

        public async Task ApplyInvoiceIdsAsync(IEnumerable<int> invoiceIds, bool forceReload)
        {
            var ids = invoiceIds.ToList();
            var invoices = await LoadInsuranceInvoicesAsync(ids, forceReload);
            UpdateInvoiceList(ids, invoices);
        }

        public async Task ProcessInvoicesAsync(IEnumerable<int> invoiceIds)
        {
            var ids = invoiceIds.ToList();
            // An empty id list returns before currentRowHandle or the grid rows change.
            if (!ids.Any())
            {
                return;
            }
            currentRowHandle = 0;
            invoiceInsurances.FilterRows((invoice) => ids.Contains(invoice.Id));
            var invoices = await FetchInvoiceInsurancesAsync(ids);
            invoiceInsurances.AddRange(invoices);
            ApplyFilters();
            StartProgress(ids);
        }

        public async void AddTravelFee(StatusEventArgs args)
        {
            var action = new TravelFeeAction();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            // Code becomes the billing units and Count the travel fee id. For example, Code 2 and
            // Count 7 give one order with TravelFeeId 7 and BillingUnits 2.
            int billingUnits = args.Code;
            int travelFeeId = args.Count;
            action.TravelFeeOrders = new List<M2MBillingTravelFeeOrderDTO>
            {
                new M2MBillingTravelFeeOrderDTO { TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };
            action.OrderIds = invoiceInsurances.GetRowIds().ToList();
            // AddTravelFees runs on a thread-pool thread, so the UI thread stays free while it
            // works. Charges are then reloaded as confirmed for the same order ids.
            await Task.Run(() => action.AddTravelFees());
            SplashHelper.CloseSplash(true);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            await SelectChargesAsync(action.OrderIds, true);
            chargeGrid.UnSelectAllRow();
            chargeGrid2.Clear();
            SplashHelper.CloseSplash(true);
        }
    }
}
