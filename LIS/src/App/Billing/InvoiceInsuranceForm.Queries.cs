using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// The per-lookup queries of GetInsurancesAsync, each on a pool thread with its own service.
    /// </summary>
    partial class InvoiceInsuranceForm : ScannerForm
    {
        private Task<IList<InvoiceInsuranceDTO>> QueryInsurancesAsync(IEnumerable<int> orderIds)
        {
            return Task.Run<IList<InvoiceInsuranceDTO>>(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
                {
                    return service.GetInvoicesByOrderIds(orderIds).ToList();
                }
            });
        }

        private Task<IList<BasicBillingInfoDTO>> QueryBillingInfoAsync(IEnumerable<int> orderIds)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
                {
                    return service.GetBillingInformation(orderIds);
                }
            });
        }

        private Task<IList<OrderingPhysicianDTO>> QueryPhysiciansAsync(IEnumerable<int> orderIds)
        {
            return Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
                {
                    return service.GetOrderingPhysicianByOrderId(orderIds);
                }
            });
        }

        private Task<IList<OrderCanceledTestDTO>> QueryCanceledTestsAsync(IEnumerable<int> orderIds)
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
