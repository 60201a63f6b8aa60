/*
 * Shows a notification about pending online payments and opens the online payment form when its
 * button is pressed. OnNext publishes a control named CONTROL_NAME with the pending id count and
 * the current time. NotificationRaised refreshes that message whenever new data arrives, and
 * Acknowledged opens the form. The notification is taken down after the form is handled or when
 * the observed stream completes.
 */
using DevExpress.XtraSplashScreen;
using LIS;
using System;
using System.Windows.Forms;
using LIS.Properties;

namespace App.Billing
{
    internal class PendingOnlinePaymentObserver : ObserverBase<PendingOnlinePaymentData>
    {
        /// <summary>
        /// Same value is set as the control's Name and given to Remove.
        /// </summary>
        private const string CONTROL_NAME = "pendingOnlinePaymentControl";

        public PendingOnlinePaymentObserver() { }

        public override void OnNext(PendingOnlinePaymentData info)
        {
            var notification = new DelinquentClientNotificationControl
            {
                Name = CONTROL_NAME,
                Title = NotificationStrings.NotificationPendingOnlinePaymentTitle,
                NotificationInfo = info,
                Message = string.Format(NotificationStrings.NotificationPendingOnlinePaymentTextFormat, info.PendingOnlinePaymentIds.Count, System.DateTime.Now),
                ActionText = NotificationStrings.NotificationPendingOnlinePaymentButtonText
            };

            notification.Acknowledged += OnButtonClick;
            notification.NotificationRaised += OnInfoChanged;

            NotificationGateway.Instance.Publish(notification);
        }

        private void OnInfoChanged(object sender, IdentifierDataBase e)
        {
            var notification = sender as DelinquentClientNotificationControl;
            var info = e as PendingOnlinePaymentData;
            // Returns without change unless both the control and the data have the expected types.
            if (notification is null || info is null) return;

            // For example, five pending ids give a message built from the count 5 and the refresh
            // time.
            notification.Message = string.Format(
                NotificationStrings.NotificationPendingOnlinePaymentTextFormat,
                info.PendingOnlinePaymentIds.Count,
                DateTime.Now);
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(LIS.Forms.Main.ExpressMainForm.Instance, true, true, Resources.StartSearch, null, false, false, ParentFormState.Unlocked);

            // The splash is closed after the form is constructed, so it does not stay over the
            // dialog.
            using (OnlinePaymentForm form = new OnlinePaymentForm())
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, LIS.Forms.Main.ExpressMainForm.Instance);
            }

            NotificationGateway.Instance.Remove(CONTROL_NAME);
        }

        public override void OnCompleted()
        {
            // Removes the notification even when the button was never pressed.
            NotificationGateway.Instance.Remove(CONTROL_NAME);
        }
    }
}
