/*
 * Loads, refreshes and cancels the orders shown in the picker grid, and adds travel fees to them,
 * showing a splash form while the work runs. Each operation fills a loader or context object with
 * order ids and a newly created service, runs its work on the thread pool with Task.Run, and
 * disposes the service once that work is awaited. After an await, results go back to the form
 * through SetSelectedOrderIds or ApplyOrders.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        /// <summary>
        /// Does nothing when the grid has no rows; otherwise it passes every row id to the billing
        /// orders dialog with the ReadyForM2M status.
        /// </summary>
        private async void CancelOrdersClick()
        {
            var pickers = orderPickerBindings.GetRows().ToList();

            if (pickers.Any())
            {
                var pickerIds = pickers.Select(picker => picker.Id).ToList();

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(0x396D), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                // The splash closes only after ProcessOrdersAsync finishes and before the modal
                // dialog opens. The using block disposes the dialog once it is closed.
                using (var billingOrdersForm = await BillingOrdersForm.ProcessOrdersAsync(pickerIds, BillingStatus.ReadyForM2M, false))
                {
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(billingOrdersForm, this);
                }
                // A second splash covers the reload of the visible rows after the dialog closes.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(0x396D), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                await LoadOrdersAsync(true);
                SplashHelper.CloseSplash(true);
            }
        }

        private async Task LoadOrdersAsync(bool useAllOrders, IEnumerable<int> selectedPickerIds = null)
        {
            var loader = new EnumerablePickerLoader();

            // When useAllOrders is true, selectedPickerIds is ignored. When it is false, the
            // loader gets selectedPickerIds as passed, which may be the null default.
            loader.OrderIds = useAllOrders
                ? orderPickerBindings.GetVisibleRows().Select(picker => picker.Id)
                : selectedPickerIds;

            // The service is stored on the loader so LoadOrdersByIds can use it. It is disposed
            // only after the awaited background load ends.
            using (loader.OrderService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<OrderService>())
            {
                var orders = await Task.Run(loader.LoadOrdersByIds);
                SetSelectedOrderIds(orders);
            }
        }

        private async void RefreshAllOrders()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(0x396D), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            await LoadOrdersAsync(true);
            SplashHelper.CloseSplash(true);
        }

        private async Task HandleOrderActionAsync(StatusEventArgs feeRequest)
        {
            var context = new TravelFeeContext();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(0x396D), LIS.Properties.Resources.SavingChanges, false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

            // One travel fee entry is applied to every row id in the grid. For example, Code 3 and
            // Count 12 give a single DTO with TravelFeeId 12 and BillingUnits 3 for all rows.
            context.OrderIds = orderPickerBindings.GetRowIds().ToList();
            var billingUnits = feeRequest.Code;
            var travelFeeId = feeRequest.Count;

            context.TravelFeeOrders = new List<M2MBillingTravelFeeOrderDTO>
            {
                new M2MBillingTravelFeeOrderDTO{ TravelFeeId = travelFeeId, BillingUnits = billingUnits }
            };

            using (context.TravelFeeService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
            {
                await Task.Run(context.AddTravelFees);
            }

            SplashHelper.CloseSplash(true);
        }

        private async void RefreshOrders(IList<int> orderIds)
        {
            var loader = new IdListPickerLoader();
            loader.OrderIds = orderIds;

            List<OrderPickerDTO> orders;
            using (loader.OrderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                // The service is disposed before ApplyOrders runs, so ApplyOrders receives only
                // the loaded DTO list.
                orders = await Task.Run(loader.LoadPickerOrders);
            }
            ApplyOrders(orders);
        }
    }
}
