/*
 * Asks the invoice patient service for invoices with delinquent patients, keeps their ids in a
 * model, and reports through ConfirmAction whether any were found. Resolve returns that stored
 * model, so it has data only after ConfirmAction has finished.
 */
using LIS.Services.Notifications;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using System.Threading.Tasks;
using System.Linq;

namespace App.Billing
{
    class DelinquentPatientNotification : ObservableNotifier<DelinquentPatientInvoiceData>
    {
        DelinquentPatientInvoiceData model;

        public override NotificationType Type => NotificationType.DelinquentPatient;
        public override System.Func<Task<bool>> ConfirmAction => async () =>
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
            {
                model = new DelinquentPatientInvoiceData
                {
                    InvoiceWithDelinquentPatientIds = await Task.Run(() => service.GetInvoiceWithDelinquentPatientIds().ToList()),
                };
            }

            return model.InvoiceWithDelinquentPatientIds.Any();
        };

        public override T Resolve<T>()
        {
            // Returns null before ConfirmAction has run, or when T is not
            // DelinquentPatientInvoiceData, since the cast uses as.
            return model as T;
        }
    }
}
