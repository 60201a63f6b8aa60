/*
 * Publishes a notification control for each expired QC lot signal received as an observer, reusing
 * DelinquentClientNotificationControl under its own ControlName. Acknowledging it opens
 * QCControlEditor as a dialog and then removes the notification; OnCompleted removes it as well.
 */
using System;
using DevExpress.XtraSplashScreen;
using LIS.Forms.Main;

namespace App.Billing
{
    internal class ExpiredQCLotNotifier : ObserverBase<ExpiredQcLotData>
    {
        #region Constants
        private const string ControlName = "expiredQCLotControl";
        #endregion
        #region Methods

        #region Constructor
        public ExpiredQCLotNotifier()
        {
        }
        #endregion
        #region OnNext
        public override void OnNext(ExpiredQcLotData info)
        {
            // Message is given the text format string as it is, with no count or time filled in,
            // unlike the other notifiers.
            var m = new DelinquentClientNotificationControl(){ Name = ControlName, Title = NotificationStrings.NotificationExpiredQCLotTitle, NotificationInfo = info, Message = NotificationStrings.NotificationExpiredQCLotTextFormat, ActionText = NotificationStrings.NotificationExpiredQCLotButtonText};
            m.Acknowledged += OnViewButtonClick;
            m.NotificationRaised += OnRefreshNotification;
            NotificationGateway.Instance.Publish(m);
        }
        #endregion
        #region OnRefreshNotification
        /// <summary>
        /// Empty, so a raised notification keeps the message it was published with.
        /// </summary>
        private void OnRefreshNotification(object control, IdentifierDataBase notificationInfo)
        {
        }
        #endregion
        #region OnViewButtonClick
        private void OnViewButtonClick(object sender, EventArgs e)
        {
            // No data is read back from the gateway here; the editor opens the same way whatever
            // info was published, with the splash locking the main form only while the editor is
            // constructed.
            SplashHelper.ShowSplashForm(ExpressMainForm.Instance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var editor = new QCControlEditor())
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(editor, ExpressMainForm.Instance);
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
