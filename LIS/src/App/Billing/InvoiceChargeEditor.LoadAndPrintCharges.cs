/*
 * Loads, refreshes and updates the invoices and charges shown in the editor's grids. LoadCharges
 * and RefreshCharges both fetch invoices through GetInvoicesAsync for a set of invoice client ids.
 * LoadCharges also refilters the invoice rows and starts a load, while RefreshCharges hands its
 * results to AttachInvoices. The two click handlers lock the form behind a splash and run the
 * blocking service work on the thread pool with Task.Run. They then save the affected orders
 * through SaveSelectedAsync before clearing or refreshing the grids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        private async Task LoadCharges(IEnumerable<int> invoiceClientIds)
        {
            var invoiceIds = new InvoiceIdContext();
            invoiceIds.AllowedIds = invoiceClientIds.ToList();
            // An empty id list leaves the grids, the pending count and any load untouched.
            if (invoiceIds.AllowedIds.Any())
            {
                this.pendingCount = 0;

                this.invoices.FilterRows(new Predicate<InvoiceClientPatientDTO>(invoiceIds.IsAllowedInvoice));

                var loadedInvoices = await this.GetInvoicesAsync(invoiceIds.AllowedIds);

                this.invoices.AddRange(loadedInvoices);

                this.RefreshInvoiceView();
                // BeginLoad gets the same list that was used for the fetch, so the load covers
                // exactly the ids just added to the grid.
                this.BeginLoad(invoiceIds.AllowedIds);
            }
        }

        private async Task RefreshCharges(IEnumerable<int> invoiceClientIds)
        {
            var loadedInvoices = await this.GetInvoicesAsync(invoiceClientIds.ToList());

            this.AttachInvoices(invoiceClientIds, loadedInvoices);
        }

        private async void PrintAddedChargesSlipClick(StatusEventArgs feeSelection)
        {
            var travelFee = new TravelFeeAdder();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Locked);

            // The event args carry the fee choice: Code is read as the billing units and Count as
            // the travel fee id.
            int billingUnits = feeSelection.Code;
            int travelFeeId = feeSelection.Count;
            travelFee.TravelFees = new List<M2MBillingTravelFeeOrderDTO>
            {
                new M2MBillingTravelFeeOrderDTO
                {
                    TravelFeeId = travelFeeId,
                    BillingUnits = billingUnits
                }
            };

            // The single fee entry is added to each order whose id GetRowIds returns from the
            // invoice grid.
            travelFee.OrderIds = this.invoices.GetRowIds();

            await Task.Run(new Action(travelFee.AddTravelFees));

            SplashHelper.CloseSplash(true);
            // The splash message changes before the save, and the form stays locked throughout.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Locked);

            await this.SaveSelectedAsync(travelFee.OrderIds);

            this.invoiceGrid.UnSelectAllRow();
            this.chargeGrid.Clear();

            SplashHelper.CloseSplash(true);
        }

        private async Task PrintChargesSlipButtonClick(BillingChargeStatus chargeStatus)
        {
            var chargeUpdate = new ChargeStatusClosure();
            chargeUpdate.TargetStatus = chargeStatus;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Locked);

            // Each await stays inside the using blocks, so both services are disposed only after
            // the background work and the save have finished.
            using (chargeUpdate.ChargeProvider = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
            using (chargeUpdate.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                // Several charges can share one order, so order numbers are deduplicated. For
                // example, charges on orders 5, 5 and 7 give [5, 7].
                chargeUpdate.OrderIds = this.charges.GetRows().Select<ChargeClientPatientDTO, int>(DelegateCache.Instance.GetChargeOrderNumber).Distinct().ToList();
                chargeUpdate.ChargeIds = this.charges.GetRowIds().ToList();

                await Task.Run(new Action(chargeUpdate.ApplyChargeStatus));

                // The bulk billing status is applied only after the charge status update has
                // completed.
                await Task.Run(new Action(chargeUpdate.ApplyBulkBillingStatus));

                await this.SaveSelectedAsync(chargeUpdate.OrderIds);

                this.RefreshInvoiceView();

                SplashHelper.CloseSplash(true);
            }
        }
    }
}
