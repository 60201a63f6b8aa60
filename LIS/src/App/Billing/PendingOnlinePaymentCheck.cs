/*
 * Reports whether any online payments are pending and keeps their ids. ConfirmAction hands out
 * HasPendingPaymentsAsync. That method fetches the ids on a worker thread and stores them in the
 * data field, which Resolve then returns. Resolve yields null until the check has run, and each
 * run replaces the earlier result.
 */
namespace App.Billing
{
    internal class PendingOnlinePaymentCheck : ObservableNotifier<PendingOnlinePaymentData>
    {
        private PendingOnlinePaymentData data;

        public override LIS.Services.Notifications.NotificationType Type
        {
            get
            {
                return LIS.Services.Notifications.NotificationType.PendingOnlinePayment;
            }
        }
        public override System.Func<System.Threading.Tasks.Task<bool>> ConfirmAction
        {
            get
            {
                return new System.Func<System.Threading.Tasks.Task<bool>>(HasPendingPaymentsAsync);
            }
        }
        /// <summary>
        /// Returns null when the requested type is neither PendingOnlinePaymentData nor one of its
        /// bases, because the as cast fails instead of throwing.
        /// </summary>
        public override CheckData Resolve<CheckData>()
        {
            return (object)data as CheckData;
        }
        private async System.Threading.Tasks.Task<bool> HasPendingPaymentsAsync()
        {
            using (MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.OnlinePaymentService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.OnlinePaymentService>())
            {
                // The service stays alive across the await because the using block ends only after
                // the Task.Run work has finished.
                data = new PendingOnlinePaymentData
                {
                    PendingOnlinePaymentIds = await System.Threading.Tasks.Task.Run(() => System.Linq.Enumerable.ToList<int>(service.GetPendingOnlinePaymentIds()))
                };
                return System.Linq.Enumerable.Any<int>(data.PendingOnlinePaymentIds);
            }
        }
    }
}
