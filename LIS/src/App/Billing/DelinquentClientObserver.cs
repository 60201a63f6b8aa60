using System;
using System.Linq.Expressions;
using DevExpress.XtraSplashScreen;
using LIS.Forms.Main;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace App.Billing
{
    /// <summary>
    /// Observes delinquent client invoice data and posts one notification panel, keyed by
    /// ControlName, that gives the count and opens those invoices' billing transactions; the
    /// client counterpart of DelinquentPatientNotifier.
    /// </summary>
    internal class DelinquentClientObserver : ObserverBase<DelinquentClientInvoiceData>
    {
        private const string ControlName = "delinquentClientControl";

        public override void OnNext(DelinquentClientInvoiceData info)
        {
            var m = new DelinquentClientNotificationControl() { Name = ControlName, Title = NotificationStrings.NotificationDelinquentClientTitle, NotificationInfo = info, Message = string.Format(NotificationStrings.NotificationDelinquentClientTextFormat, info.InvoiceWithDelinquentClientIds.Count, DateTime.Now), ActionText = NotificationStrings.NotificationDelinquentClientButtonText };
            m.Acknowledged += OnViewButtonClick;
            m.NotificationRaised += OnRefreshNotification;
            NotificationGateway.Instance.Publish(m);
        }

        private void OnRefreshNotification(object control, IdentifierDataBase notificationInfo)
        {
            if (!(control is DelinquentClientNotificationControl notificationControl) || !(notificationInfo is DelinquentClientInvoiceData data))
            {
                return;
            }
            notificationControl.Message = string.Format(NotificationStrings.NotificationDelinquentClientTextFormat, data.InvoiceWithDelinquentClientIds.Count, DateTime.Now);
        }

        private void OnViewButtonClick(object sender, EventArgs e)
        {
            // The data is read back from the gateway, so a panel already removed does nothing.
            if (!(NotificationGateway.Instance.GetSubject(ControlName) is DelinquentClientInvoiceData data))
            {
                return;
            }
            SplashHelper.ShowSplashForm(ExpressMainForm.Instance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            Expression<Func<vwTransactions, bool>> filterExpression = arg => data.InvoiceWithDelinquentClientIds.Contains(arg.Id);
            using (var form = new BillingTransactionsForm(false, filterExpression, false, false, BillingTransactionsForm.FormKinds.Off, false, null))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, ExpressMainForm.Instance);
            }
            NotificationGateway.Instance.Remove(ControlName);
        }

        public override void OnCompleted()
        {
            NotificationGateway.Instance.Remove(ControlName);
        }
    }
}
