using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// The patient-responsibility invoices of the orders, read on a pool thread (as InvoiceForm2
        /// loads them).
        /// </summary>
        private Task<IList<InvoiceClientPatientDTO>> LoadInvoicesAsync(IEnumerable<int> orderIds)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    return service.GetPatientInvoices(orderIds);
                }
            });
        }

        private Task<IList<ChargeClientPatientDTO>> LoadChargesAsync(IEnumerable<int> orderIds, bool includeAll)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientServices>())
                {
                    return service.GetPatientCharges(orderIds, includeAll);
                }
            });
        }

        private Task<IList<OrderCanceledTestDTO>> LoadCanceledTestsAsync(IEnumerable<int> orderIds)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
                {
                    return service.GetOrderCanceledTests(orderIds);
                }
            });
        }
    }
}
