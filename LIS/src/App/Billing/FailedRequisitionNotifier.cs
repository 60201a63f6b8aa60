/*
 * Reports failed requisition transmissions: each FailedTransmissionData received as an observer
 * becomes a notification control published through NotificationGateway under ControlName.
 * NotificationRaised rewrites the message with the new failure count and time, and Acknowledged
 * opens TransmissionLogForm as a dialog before removing the notification. OnCompleted also removes
 * it.
 */
using System;
using DevExpress.XtraSplashScreen;
using LIS.Forms.Main;

namespace App.Billing
{
    internal class FailedRequisitionNotifier : ObserverBase<FailedTransmissionData>
    {
        #region Constants
        private const string ControlName = "failedRequisitionTransmissionControl";
        #endregion
        #region Methods

        #region Constructor
        public FailedRequisitionNotifier()
        {
        }
        #endregion
        #region OnNext
        public override void OnNext(FailedTransmissionData info)
        {
            // Shows the number of FailedTransmissionIds and the current time; 5 failed IDs give a
            // message formatted with 5 and the current moment.
            var m = new DelinquentClientNotificationControl(){ Name = ControlName, Title = NotificationStrings.NotificationFailedRequisitionTransmissionTitle, NotificationInfo = info, Message = string.Format(NotificationStrings.NotificationFailedRequisitionTransmissionTextFormat, info.FailedTransmissionIds.Count, DateTime.Now), ActionText = NotificationStrings.NotificationFailedRequisitionTransmissionButtonText};
            m.Acknowledged += OnViewButtonClick;
            m.NotificationRaised += OnRefreshNotification;
            NotificationGateway.Instance.Publish(m);
        }
        #endregion
        #region OnRefreshNotification
        private void OnRefreshNotification(object control, IdentifierDataBase notificationInfo)
        {
            var notificationControl = control as DelinquentClientNotificationControl;
            var data = notificationInfo as FailedTransmissionData;

            // Returns without change if the sender is not this control type or the data is not
            // FailedTransmissionData.
            if (notificationControl is null || data is null)
            {
                return;
            }
            notificationControl.Message = string.Format(NotificationStrings.NotificationFailedRequisitionTransmissionTextFormat, data.FailedTransmissionIds.Count, DateTime.Now);
        }
        #endregion
        #region OnViewButtonClick
        private void OnViewButtonClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(ExpressMainForm.Instance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The log form is given null rather than the failed IDs from the notification; the
            // splash covers its construction and is closed before the dialog is shown.
            using (var frm = new TransmissionLogForm(null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(frm, ExpressMainForm.Instance);
            }
            // Removal happens only after ShowDialogTracked returns.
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
