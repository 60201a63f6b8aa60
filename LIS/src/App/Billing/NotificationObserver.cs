using System;
using System.Linq.Expressions;
using DevExpress.XtraSplashScreen;
using LIS.Forms.Main;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Observes orders whose missing billing information was updated and posts one notification
    /// panel that gives their count and opens them in the billing order list, as
    /// OrderWithPendingBillingObserver does for orders pending billing.
    /// </summary>
    internal class NotificationObserver : ObserverBase<MissingInfoUpdatedOrderData>
    {
        private const string ControlName = "missingInfoUpdatedControl";

        public override void OnNext(MissingInfoUpdatedOrderData info)
        {
            var notification = new DelinquentClientNotificationControl
            {
                Name = ControlName,
                Title = NotificationStrings.NotificationMissingInfoUpdatedTitle,
                NotificationInfo = info,
                Message = string.Format(NotificationStrings.NotificationMissingInfoUpdatedTextFormat, info.OrdersWithMissingInfoUpdatedIds.Count, DateTime.Now),
                ActionText = NotificationStrings.NotificationMissingInfoUpdatedButtonText
            };
            notification.Acknowledged += OnNotificationAcknowledged;
            notification.NotificationRaised += OnNotificationRaised;
            NotificationGateway.Instance.Publish(notification);
        }

        public override void OnCompleted()
        {
            NotificationGateway.Instance.Remove(ControlName);
        }

        private void OnNotificationRaised(object sender, IdentifierDataBase data)
        {
            if (!(sender is DelinquentClientNotificationControl notification) || !(data is MissingInfoUpdatedOrderData info))
                return;

            notification.Message = string.Format(NotificationStrings.NotificationMissingInfoUpdatedTextFormat, info.OrdersWithMissingInfoUpdatedIds.Count, DateTime.Now);
        }

        private void OnNotificationAcknowledged(object sender, EventArgs e)
        {
            if (!(NotificationGateway.Instance.GetSubject(ControlName) is MissingInfoUpdatedOrderData info))
                return;

            SplashHelper.ShowSplashForm(ExpressMainForm.Instance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            Expression<Func<BillingOrderSearchDTO, bool>> filter = order => info.OrdersWithMissingInfoUpdatedIds.Contains(order.Id);
            using (var form = new BillingOrderActions(OrderStatus.All, BillingStatus.All, BillingType.All, null, filter, PermissionFlags2.FullAccess, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, ExpressMainForm.Instance);
                NotificationGateway.Instance.Remove(ControlName);
            }
        }
    }
}
