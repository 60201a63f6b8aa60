/*
 * Loads the ids of invoices with delinquent clients when the confirm action runs, stores them, and
 * hands them back through Resolve.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using LIS.Services.Notifications;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal class DelinquentClientNotification : ObservableNotifier<DelinquentClientInvoiceData>
    {
        private DelinquentClientInvoiceData _info;
        public override NotificationType Type => NotificationType.DelinquentClient;

        public override Func<Task<bool>> ConfirmAction => LoadDelinquentClientsAsync;

        /// <summary>
        /// Returns null before the first load, or when the stored data cannot be cast to CheckData.
        /// </summary>
        public override CheckData Resolve<CheckData>() =>
            _info as CheckData;

        private async Task<bool> LoadDelinquentClientsAsync()
        {
            using InvoiceClientService service =
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();

            _info = new DelinquentClientInvoiceData
            {
                InvoiceWithDelinquentClientIds = await Task.Run(() => service.GetInvoiceWithDelinquentClientIds().ToList())
            };

            // True only when at least one id was found.
            return _info.InvoiceWithDelinquentClientIds.Any();
        }
    }
}
