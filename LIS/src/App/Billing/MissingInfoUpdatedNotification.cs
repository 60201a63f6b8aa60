/*
 * Looks for orders whose missing information was updated, working the same way as the
 * failed-transmission notifier. DoWork uses an OrderService from the global provider to collect
 * the order ids, stores them for Resolve and returns whether any were found.
 */
namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Transmissions;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    internal class MissingInfoUpdatedNotification : ObservableNotifier<MissingInfoUpdatedOrderData>
    {
        #region Declarations

        /// <summary>
        /// Stays null until DoWork first runs, and each later run replaces it.
        /// </summary>
        private MissingInfoUpdatedOrderData _notification;

        #endregion Declarations

        #region Properties

        public override LIS.Services.Notifications.NotificationType Type => LIS.Services.Notifications.NotificationType.MissingInfoUpdated;

        public override Func<Task<bool>> ConfirmAction
        {
            get
            {
                return new Func<Task<bool>>(this.DoWork);
            }
        }

        #endregion Properties

        #region Methods

        public override TData Resolve<TData>()
        {
            // Returns null before DoWork has run, or when TData is not
            // MissingInfoUpdatedOrderData.
            return this._notification as TData;
        }

        private async Task<bool> DoWork()
        {
            using (OrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                MissingInfoUpdatedOrderData notification = new MissingInfoUpdatedOrderData();

                // Task.Run moves the synchronous query off the calling thread, and ToList reads
                // all ids before the service is disposed.
                notification.OrdersWithMissingInfoUpdatedIds = await Task.Run(() => service.GetOrdersWithMissingInfoupdated().ToList());

                this._notification = notification;
                // True only when at least one order id came back.
                return this._notification.OrdersWithMissingInfoUpdatedIds.Any();
            }
        }

        #endregion Methods
    }
}
