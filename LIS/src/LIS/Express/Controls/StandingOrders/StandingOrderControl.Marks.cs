using System.Linq;
using System.Threading.Tasks;
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl
    {
        /// <summary>
        /// "Mark print all" and "mark don't print" put the selected standing orders in or out of
        /// the pool (LoadOrdersContext.UpdatePool); "mark send to LIS" and "unsend" set or clear
        /// their notification flag (NotificationUpdater). An empty selection does nothing.
        /// </summary>
        private async void OnExportItemClickAsync(object sender, ItemClickEventArgs e)
        {
            await UpdatePoolAsync(true);
        }

        private async void OnCopyItemClickAsync(object sender, ItemClickEventArgs e)
        {
            await UpdatePoolAsync(false);
        }

        private async void OnPasteItemClickAsync(object sender, ItemClickEventArgs e)
        {
            await UpdateNotificationsAsync(true);
        }

        private async void OnApproveItemClickAsync(object sender, ItemClickEventArgs e)
        {
            await UpdateNotificationsAsync(false);
        }

        private async Task UpdatePoolAsync(bool includeInPool)
        {
            var orders = standingOrderFilter.GetRows().ToList();
            if (!orders.Any())
                return;

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308262), false, false, ParentFormState.Unlocked);

            using (var service = providerService.Create<StandingOrderService>())
            {
                await Task.Run(new LoadOrdersContext { Orders = orders, IncludeInPool = includeInPool, StandingOrderService = service }.UpdatePool);
            }

            // The rows are reloaded so the grid shows the stored flags.
            await LoadOrdersAsync(orders);
            RaiseRequisitionsModified();
            SplashHelper.CloseSplash(true);
        }

        private async Task UpdateNotificationsAsync(bool enabled)
        {
            var orders = standingOrderFilter.GetRows().ToList();
            if (!orders.Any())
                return;

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(308262), false, false, ParentFormState.Unlocked);

            using (var service = providerService.Create<StandingOrderService>())
            {
                await Task.Run(new NotificationUpdater { OrderIds = orders.Select(order => order.Id).ToList(), Enabled = enabled, Service = service }.UpdateNotifications);
            }

            await LoadOrdersAsync(orders);
            RaiseRequisitionsModified();
            SplashHelper.CloseSplash(true);
        }
    }
}
