/*
 * Refreshes the billing charge menu's invoice rows and changes charges in bulk, each change done
 * on a background task while a splash form is shown. ReloadInvoicesAsync is the shared step: it
 * filters invoiceSource by the given ids, adds freshly fetched invoices, refreshes the missing
 * filter and loads the matching charges. ApplyTravelFee adds one travel fee to every invoice row,
 * and ChangeChargeStatusAsync updates the loaded charges and their orders, before each calls that
 * reload.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class BillingChargeMenu
    {
        #region Invoices

        private async Task ReloadInvoicesAsync(IEnumerable<int> chargeIds)
        {
            // Materialized once because the ids are enumerated several times. An empty list
            // returns before pendingCount or any grid is touched.
            var ids = chargeIds.ToList();
            if (!ids.Any())
                return;

            pendingCount = 0;
            invoiceSource.FilterRows(new ExistingIdFilter { Ids = ids }.IsExistingId);

            var invoices = await FetchInvoicesAndCaseOrdersNoPersistAsync(ids);
            invoiceSource.AddRange(invoices);

            RefreshMissingFilter();
            // Charges are loaded for the same ids only after the invoice rows and missing filter
            // are current.
            LoadChargesInBatches(ids);
        }

        private async Task ReloadChargeOrderAsync(IEnumerable<int> chargeIds)
        {
            await ReloadInvoicesAsync(chargeIds);
        }

        #endregion Invoices

        #region Travel Fees

        /// <summary>
        /// The event's Code holds the billing units and its Count holds the travel fee id.
        /// </summary>
        private async void ApplyTravelFee(StatusEventArgs travelFeeInput)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Unlocked);

            var billingUnits = travelFeeInput.Code;
            var travelFeeId = travelFeeInput.Count;
            var travelFees = new List<M2MBillingTravelFeeOrderDTO>
            {
                new M2MBillingTravelFeeOrderDTO { TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };
            // The fee goes to every row id in invoiceSource, and those same ids are reloaded
            // afterwards.
            var ids = invoiceSource.GetRowIds();

            await Task.Run(new TravelFeeAssigner { Ids = ids, TravelFees = travelFees }.AddTravelFees);
            SplashHelper.CloseSplash(true);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Unlocked);
            await ReloadInvoicesAsync(ids);

            // After the reload, the invoice selection is cleared and the charge grid emptied.
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        #endregion Travel Fees

        #region Charge Status

        private async Task ChangeChargeStatusAsync(BillingChargeStatus chargeStatus)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Unlocked);

            using (var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // Charges with OrderId 5, 5 and 7 give bulkOrderIds [5, 7], while orderIds holds
                // the charge row ids.
                var bulkOrderIds = chargeSource.GetRows().Select(charge => charge.OrderId).Distinct().ToList();
                var orderIds = chargeSource.GetRowIds().ToList();

                await Task.Run(() => chargeService.UpdateStatus(orderIds, chargeStatus));
                await Task.Run(() => billingOrderService.BulkUpdateBillingStatus(bulkOrderIds));
                await ReloadInvoicesAsync(bulkOrderIds);

                // Still needed when bulkOrderIds is empty, because ReloadInvoicesAsync then
                // returns early without refreshing.
                RefreshMissingFilter();
                SplashHelper.CloseSplash(true);
            }
        }

        #endregion Charge Status
    }
}
