/*
 * Reloads invoice rows, attaches one travel fee to every order listed in the form, and releases
 * order locks. Reloading goes through ApplyIdsAsync. The travel-fee handler takes its fee id and
 * unit count from a status event. It shows a splash screen while a TravelFeeService call runs on a
 * worker thread, then closes the splash. Lock release uses the shared billingSession and is
 * skipped when no ids are given.
 */
#region imports

using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;

#endregion imports

#pragma warning disable CS8600, CS8602, CS8604

namespace App.Billing
{
    #region

    internal partial class InvoiceBatchForm : ScannerForm
    {
        /// <summary>
        /// Reloads the selected invoices (every loaded invoice when includeHidden is set).
        /// </summary>
        private async Task ProcessInvoicesAsync(bool includeHidden, bool isBatch)
        {
            // The selected invoices (every loaded invoice when includeHidden is set) are loaded again
            // and put in place of their rows by ApplyIdsAsync (InvoiceBatchForm.ApplyIdsAsync.cs).
            await ApplyIdsAsync(includeHidden ? invoiceList.GetVisibleRows().Select(x => x.Id).ToList() : invoiceList.GetRowIds().ToList());
        }

        /// <summary>
        /// Only reloads the given orders' rows through ApplyIdsAsync; nothing is written here.
        /// </summary>
        private async Task StoreInvoiceTF(IEnumerable<int> orderIds)
        {
            // The invoices are loaded again and put in place of their rows.
            await ApplyIdsAsync(orderIds);
        }

        private async void ChangeInvoicesStates(StatusEventArgs order)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(338988), false, true, ParentFormState.Unlocked);

            // The fee goes to each id that GetRowIds returns.
            var ids = invoiceList.GetRowIds().ToList();
            // The event's Code carries the billing units and Count the fee id, so Code 3 with
            // Count 12 adds fee 12 with 3 units to each order.
            int billingUnits = order.Code;
            int travelFeeId = order.Count;
            var travelFees = new List<M2MBillingTravelFeeOrderDTO>() {
                new M2MBillingTravelFeeOrderDTO {
                    TravelFeeId = travelFeeId,
                    BillingUnits = billingUnits
                }
            };

            // The service is disposed once the call completes.
            using (var orderTravelFeesService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
            {
                // Task.Run keeps the UI thread responsive while the splash is shown.
                await Task.Run(() => orderTravelFeesService.AddTravelFeeToOrder(ids, travelFees));
            }

            SplashHelper.CloseSplash(true);
        }

        private async Task ReleaseOrdersAsync(IEnumerable<int> orderIds)
        {
            // An empty id set skips the call to the billing session.
            if (orderIds.Any())
            {
                // Releases the locks held in the Order concurrence area, off the UI thread.
                await Task.Run(() => billingSession.ReleaseLocks<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>(orderIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Order));
            }
        }
    }
    #endregion
}
