/*
 * Shows a notification about pending collection letters and opens the collection letters form when
 * its button is pressed. OnNext builds and publishes a control named CONTROL_NAME. The control's
 * NotificationRaised event refreshes the message from new data, and its Acknowledged event opens
 * the form. The notification is removed after the form is handled or when the stream completes.
 */
using DevExpress.XtraSplashScreen;
using LIS;
using System;
using System.Windows.Forms;
using LIS.Properties;

namespace App.Billing
{
    internal class PendingCollectionLetterObserver : ObserverBase<PendingCollectionLetterData>
    {
        /// <summary>
        /// Used both as the control's Name and as the key passed to Remove.
        /// </summary>
        private const string CONTROL_NAME = "pendingCollectionLetterControl";

        public PendingCollectionLetterObserver() { }

        public override void OnNext(PendingCollectionLetterData info)
        {
            var notification = new DelinquentClientNotificationControl
            {
                Name = CONTROL_NAME,
                Title = NotificationStrings.NotificationPendingCollectionLetterTitle,
                NotificationInfo = info,
                Message = string.Format(NotificationStrings.NotificationPendingCollectionLetterTextFormat, info.PendingCollectionLetterIds.Count, System.DateTime.Now),
                ActionText = NotificationStrings.NotificationPendingCollectionLetterButtonText
            };

            notification.Acknowledged += OnButtonClick;
            notification.NotificationRaised += OnInfoChanged;

            NotificationGateway.Instance.Publish(notification);
        }

        private void OnInfoChanged(object sender, IdentifierDataBase e)
        {
            var notification = sender as DelinquentClientNotificationControl;
            var info = e as PendingCollectionLetterData;
            // Ignores senders or data of other types; otherwise the message is rebuilt from the
            // new id count and the current time.
            if (notification is null || info is null) return;

            notification.Message = string.Format(
                NotificationStrings.NotificationPendingCollectionLetterTextFormat,
                info.PendingCollectionLetterIds.Count,
                DateTime.Now);
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(LIS.Forms.Main.ExpressMainForm.Instance, true, true, Resources.StartSearch, null, false, false, ParentFormState.Unlocked);

            // The splash covers only the form's construction and is closed before the dialog is
            // shown.
            using (CollectionLettersForm form = new CollectionLettersForm(null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, LIS.Forms.Main.ExpressMainForm.Instance);
            }

            // Runs once dialog handling returns and the form has been disposed.
            NotificationGateway.Instance.Remove(CONTROL_NAME);
        }

        public override void OnCompleted()
        {
            NotificationGateway.Instance.Remove(CONTROL_NAME);
        }
    }
}
