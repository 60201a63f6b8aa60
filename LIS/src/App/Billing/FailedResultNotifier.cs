/*
 * Reports failed result transmissions: each FailedTransmissionRetryData received as an observer
 * becomes a notification control titled with the failed-order strings and published under
 * ControlName. NotificationRaised refreshes the message with the current failure count and time,
 * and Acknowledged opens TransmissionLogForm3 as a dialog, then removes the notification;
 * OnCompleted removes it as well.
 */
using System;
using DevExpress.XtraSplashScreen;
using LIS.Forms.Main;

namespace App.Billing
{
    internal class FailedResultNotifier : ObserverBase<FailedTransmissionRetryData>
    {
        #region Constants
        /// <summary>
        /// Must match across the control Name, Publish and Remove; it differs from the key used by
        /// FailedRequisitionNotifier.
        /// </summary>
        private const string ControlName = "failedResultTransmissionControl";
        #endregion
        #region Methods

        #region Constructor
        public FailedResultNotifier()
        {
        }
        #endregion
        #region OnNext
        public override void OnNext(FailedTransmissionRetryData info)
        {
            var m = new DelinquentClientNotificationControl(){ Name = ControlName, Title = NotificationStrings.NotificationFailedOrderTransmissionTitle, NotificationInfo = info, Message = string.Format(NotificationStrings.NotificationFailedOrderTransmissionTextFormat, info.FailedTransmissionIds.Count, DateTime.Now), ActionText = NotificationStrings.NotificationFailedOrderTransmissionButtonText};
            m.Acknowledged += OnViewButtonClick;
            m.NotificationRaised += OnRefreshNotification;
            NotificationGateway.Instance.Publish(m);
        }
        #endregion
        #region OnRefreshNotification
        private void OnRefreshNotification(object control, IdentifierDataBase notificationInfo)
        {
            var notificationControl = control as DelinquentClientNotificationControl;
            var data = notificationInfo as FailedTransmissionRetryData;

            if (notificationControl is null || data is null)
            {
                return;
            }
            // Recomputed on each raise, so the count reflects the data passed with the event and
            // the time is when the refresh ran.
            notificationControl.Message = string.Format(NotificationStrings.NotificationFailedOrderTransmissionTextFormat, data.FailedTransmissionIds.Count, DateTime.Now);
        }
        #endregion
        #region OnViewButtonClick
        private void OnViewButtonClick(object sender, EventArgs e)
        {
            // The splash locks the main form while TransmissionLogForm3 is constructed and is
            // closed before the dialog is shown.
            SplashHelper.ShowSplashForm(ExpressMainForm.Instance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var frm = new TransmissionLogForm3(null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, ExpressMainForm.Instance);
            }
            NotificationGateway.Instance.Remove(ControlName);
        }
        #endregion

        #region OnCompleted
        public override void OnCompleted()
        {
            NotificationGateway.Instance.Remove(ControlName);
        }
        #endregion
        #endregion
    }
}
