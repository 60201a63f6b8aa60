/*
 * Adds travel fees to invoices and sets the status of selected charges, each under a locked splash
 * screen. Both flows finish through UpdateChargeOrderAsync, which reloads charges on a background
 * thread, marks them charged and their invoices posted, and then reloads the invoice grid on the
 * UI thread. The travel fee flow posts one fee to the grid's invoice ids. The status flow sets the
 * status of the selected charges, refreshes their invoices' patients, reloads charges and
 * reapplies the missing-type filter.
 */
using System.Linq;
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Castle.Core.Internal;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.LIS.Messaging;

    internal partial class InvoiceForm3 : ScannerForm
    {
        #region SaveAsync

        /// <summary>
        /// The invoice ids are read once and reused by both phases, so the refresh covers exactly
        /// the invoices the fee was added to. The charge edit selection and grid are cleared only
        /// after that refresh finishes.
        /// </summary>
        private async void UpdateM2MBillingTravelFeeOrder(StatusEventArgs request)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Locked);
            List<int> lstIds = invoiceGrid.GetRowIds().ToList();
            // One travel fee entry, with the chosen fee id and units, is added to the selected
            // orders.
            List<M2MBillingTravelFeeOrderDTO> listPostOrder = new List<M2MBillingTravelFeeOrderDTO>
            {
                new M2MBillingTravelFeeOrderDTO { TravelFeeId = request.Count, BillingUnits = request.Code }
            };
            // Runs the add on a thread pool thread, so the form stays responsive while the splash
            // is shown.
            await Task.Run(new AddTravelFeesState { InvoiceIds = lstIds, TravelFeeOrders = listPostOrder }.AddTravelFeesToOrder);
            SplashHelper.CloseSplash(true);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409295), false, true, ParentFormState.Locked);
            await UpdateChargeOrderAsync(lstIds);
            chargeEditEntity.UnSelectAllRow();
            chargeEditGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async Task UpdateChargeOrderAsync(IEnumerable<int> lstIds)
        {
            // An empty id list skips the background load entirely.
            if (lstIds.Any())
            {
                // Task.Run unwraps the Task returned by the lambda, so this await waits for
                // UpdateTravelFee to finish, not just to start.
                await Task.Run(() => UpdateTravelFee(lstIds.ToList()));
            }
        }

        private async Task SetChargeStatusAsync(BillingChargeStatus status)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Locked);
            // Invoice ids come from the parents of the selected charges. They are deduplicated, so
            // an invoice with several selected charges is refreshed once.
            List<int> lstInvoiceIds = chargeGrid.GetRows().Select(q => q.Parent.InvoiceId).Distinct().ToList();
            List<int> lstChargeIds = chargeGrid.GetRowIds().ToList();
            // The status is stored before the refreshes, so the reloads read the new values.
            await SetChargeStatusAsync(lstChargeIds, status);
            await RefreshPatientsAsync(lstInvoiceIds);
            await UpdateChargeOrderAsync(lstInvoiceIds);
            ApplyMissingTypeFilter();
            SplashHelper.CloseSplash(true);
        }

        private async Task UpdateTravelFee(IList<int> lstIds)
        {
            // Charges for all ids are loaded in one call and split per invoice below.
            var lstTravelFeeInvoice = await LoadChargesAsync(lstIds, false);
            if (lstIds.Any())
            {
                foreach (int iId in lstIds)
                {
                    // Only invoices visible in the grid are updated. Ids with no visible row are
                    // skipped.
                    var invoice = invoiceGrid.GetVisibleRows()?.FirstOrDefault(p => p.InvoiceId == iId);
                    if (invoice != null)
                    {
                        // Replaces the invoice's charges with only those loaded for its order; an
                        // invoice with none gets an empty list.
                        invoice.Charges = lstTravelFeeInvoice.Where(q => q.OrderId == invoice.Id).ToList();
                        invoice.Charges.ToList().ForEach(q =>
                        {
                            q.ChargeStatus = BillingChargeStatus.Charged;
                        });
                        invoice.OrderJobStatus = OrderRequisitionStatus.Posted;
                        invoice.LoadCharges = true;
                    }
                }
                // This method runs on a background thread, so the grid reload is passed to the UI
                // thread.
                InvokeOnUiThread3(ReloadInvoiceGrid);
            }
        }

        #endregion SaveAsync
    }
}
