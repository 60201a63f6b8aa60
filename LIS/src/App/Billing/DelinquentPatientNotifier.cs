/*
 * Turns each delinquent-patient invoice batch received as an observer into a notification control,
 * published through NotificationGateway under ControlName. Its NotificationRaised event refreshes
 * the message with the new count and time. Its Acknowledged event opens the billing transactions
 * dialog filtered to the batch's invoice IDs and then removes the notification, which OnCompleted
 * also removes.
 */
using System;
using System.Linq.Expressions;
using DevExpress.XtraSplashScreen;
using LIS.Forms.Main;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace App.Billing
{
    internal class DelinquentPatientNotifier : ObserverBase<DelinquentPatientInvoiceData>
    {
        #region Constants
        /// <summary>
        /// Used as the control's Name and as the key for GetSubject and Remove, so those lookups
        /// reach the control published in OnNext.
        /// </summary>
        private const string ControlName = "delinquentPatientControl";
        #endregion
        #region Methods

        #region Constructor
        public DelinquentPatientNotifier()
        {
        }
        #endregion
        #region OnNext
        public override void OnNext(DelinquentPatientInvoiceData info)
        {
            // The message gets the ID count and the current time; for example, a batch of 3 IDs
            // fills the format with 3 and the moment this line runs.
            var m = new DelinquentClientNotificationControl(){ Name = ControlName, Title = NotificationStrings.NotificationDelinquentPatientTitle, NotificationInfo = info, Message = string.Format(NotificationStrings.NotificationDelinquentPatientTextFormat, info.InvoiceWithDelinquentPatientIds.Count, DateTime.Now), ActionText = NotificationStrings.NotificationDelinquentPatientButtonText};
            m.Acknowledged += OnViewButtonClick;
            m.NotificationRaised += OnRefreshNotification;
            NotificationGateway.Instance.Publish(m);
        }
        #endregion
        #region OnRefreshNotification
        private void OnRefreshNotification(object control, IdentifierDataBase notificationInfo)
        {
            var notificationControl = control as DelinquentClientNotificationControl;
            var data = notificationInfo as DelinquentPatientInvoiceData;

            // Events carrying another control type or another data type leave the message
            // unchanged.
            if (notificationControl is null || data is null)
            {
                return;
            }
            notificationControl.Message = string.Format(NotificationStrings.NotificationDelinquentPatientTextFormat, data.InvoiceWithDelinquentPatientIds.Count, DateTime.Now);
        }
        #endregion
        #region OnViewButtonClick
        private void OnViewButtonClick(object sender, EventArgs e)
        {
            // The data is read back from the gateway by name, not taken from the sender, so the
            // filter uses whatever subject is stored under ControlName at click time.
            var notification = NotificationGateway.Instance.GetSubject(ControlName);
            var data = notification as DelinquentPatientInvoiceData;

            if (notification is null || data is null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(ExpressMainForm.Instance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Built as an expression tree over the captured ID list, selecting only vwTransactions
            // rows whose Id is in that list.
            Expression<Func<vwTransactions, bool>> filterExpression = arg => data.InvoiceWithDelinquentPatientIds.Contains(arg.Id);
            using (var form = new BillingTransactionsForm(false, filterExpression, false, false, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, ExpressMainForm.Instance);
            }
            // Runs after ShowDialogTracked returns, so the notification is removed once the
            // transactions dialog has been closed.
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
