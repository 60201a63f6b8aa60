/*
 * Shows a TAT violation notification and, when its button is pressed, opens a ReportTransmitter
 * built from the violating order ids. OnNext publishes a control named CONTROL_NAME with a fixed
 * message. On acknowledgement, the data is fetched back from the gateway by that name instead of
 * being captured in OnNext. The notification is removed after the form is handled or when the
 * stream completes.
 */
using DevExpress.XtraSplashScreen;
using LIS;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Forms.Orders;
using System;
using System.Windows.Forms;
using LIS.Properties;

namespace App.Billing
{
    internal class TatViolationObserver : ObserverBase<TatViolationData>
    {
        private const string CONTROL_NAME = "tatViolationControl";

        public TatViolationObserver() { }

        public override void OnNext(TatViolationData info)
        {
            var notification = new DelinquentClientNotificationControl
            {
                Name = CONTROL_NAME,
                Title = NotificationStrings.NotificationTATViolationTitle,
                NotificationInfo = info,
                Message = NotificationStrings.NotificationTATViolationTextFormat,
                ActionText = NotificationStrings.NotificationTATViolationButtonText
            };

            notification.Acknowledged += OnButtonClick;
            notification.NotificationRaised += OnInfoChanged;

            NotificationGateway.Instance.Publish(notification);
        }

        private void OnInfoChanged(object sender, IdentifierDataBase e)
        {
            // The message carries no count, so a refresh only sets the same text again.
            if (!(sender is DelinquentClientNotificationControl notification) || !(e is TatViolationData)) return;

            notification.Message = NotificationStrings.NotificationTATViolationTextFormat;
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // Looks up the data stored under this control name; if it is missing or of another
            // type, the handler returns without opening anything, and the notification stays.
            var subject = NotificationGateway.Instance.GetSubject(CONTROL_NAME);
            if (!(subject is TatViolationData notificationInfo)) return;

            var dateTimeSearchArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today - TimeSpan.FromDays(90d),
                    EndDate = (DateTime.Today + TimeSpan.FromHours(23.0)) + TimeSpan.FromMinutes(59.0)
                }
            };
            
            // The splash covers building the form from the stored order ids and closes before the
            // dialog is shown.
            SplashHelper.ShowSplashForm(LIS.Forms.Main.ExpressMainForm.Instance, true, true, Resources.StartSearch, null, false, false, ParentFormState.Unlocked);

            var orders = notificationInfo.OrdersWithTATViolationIds;

            using (ReportTransmitter editForm = ReportTransmitter.CreateFromViolationHistory(orders))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(editForm, LIS.Forms.Main.ExpressMainForm.Instance);
            }

            // Reached only on the path that opened the form.
            NotificationGateway.Instance.Remove(CONTROL_NAME);
        }

        public override void OnCompleted()
        {
            // Removes the notification when the stream completes, whether or not it was
            // acknowledged.
            NotificationGateway.Instance.Remove(CONTROL_NAME);
        }
    }
}
