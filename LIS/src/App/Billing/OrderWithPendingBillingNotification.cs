/*
 * Checks, on demand, whether any orders are pending billing beyond the configured number of days,
 * and keeps the ids it finds so a later Resolve call can hand them out. ConfirmAction's delegate
 * has to be awaited first; until then Resolve gives null.
 */
using LIS.Services.Notifications;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.LIS.Environment;
using System;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using System.Linq;

namespace App.Billing
{
    internal class OrderWithPendingBillingNotification : ObservableNotifier<PendingBillingOrderData>
    {
        private PendingBillingOrderData m_Notification;

        public override NotificationType Type => NotificationType.OrderWithPendingBilling;

        public override Func<Task<bool>> ConfirmAction
        {
            get => async () =>
                       {
                           using var orderWithPendingBillingService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();

                           // A missing stored setting falls back to a default NotificationSetting,
                           // so the day threshold read below still has a value.
                           var notificationSetting = SettingsStore.LoadSetting<NotificationSetting>() ?? new NotificationSetting();

                           this.m_Notification = new PendingBillingOrderData()
                                                          {
                                                              OrderWithPendingBillingIds = await Task.Run(() => orderWithPendingBillingService.GetOrderWithPendingBillingIds(notificationSetting.OrderPendingForBillingDays).ToList())
                                                          };
                           // True only when at least one id came back; the data stays stored
                           // either way.
                           return this.m_Notification.OrderWithPendingBillingIds.Any();
                       };
        }

        public override TNotification Resolve<TNotification>() => this.m_Notification as TNotification;
    }
}
