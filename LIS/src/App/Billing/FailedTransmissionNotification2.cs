/*
 * Looks for failed order transmissions on behalf of the shared notifier. DoWork gets a
 * TransmissionService from the global provider, stores the failed ids in a
 * FailedTransmissionRetryData and reports whether there are any. Notify then passes that same
 * stored object to each observer through Resolve.
 */
namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Transmissions;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    internal class FailedTransmissionNotification2 : ObservableNotifier<FailedTransmissionRetryData>
    {
        #region Declarations

        private FailedTransmissionRetryData _notification;

        #endregion Declarations

        #region Properties

        public override LIS.Services.Notifications.NotificationType Type => LIS.Services.Notifications.NotificationType.FailedOrderTransmission;

        public override Func<Task<bool>> ConfirmAction
        {
            get
            {
                // Each read builds a new delegate over DoWork, so every call queries the service
                // again and replaces the stored data.
                return new Func<Task<bool>>(this.DoWork);
            }
        }

        #endregion Properties

        #region Methods

        public override TData Resolve<TData>()
        {
            return this._notification as TData;
        }

        private async Task<bool> DoWork()
        {
            using (MIVITIX.Core.BusinessLogic.Services.Transmissions.TransmissionService service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<TransmissionService>())
            {
                FailedTransmissionRetryData notification = new FailedTransmissionRetryData();
                // ToList runs inside the task, so the ids sit in a list that stays readable after
                // the using block disposes the service.
                notification.FailedTransmissionIds = await Task.Run(() => service.GetFailedOrderTransmissionIds().ToList());
                this._notification = notification;

                // An empty list gives false, which makes Notify call OnCompleted on observers
                // instead of sending data.
                return this._notification.FailedTransmissionIds.Any();
            }
        }

        #endregion Methods
    }
}
