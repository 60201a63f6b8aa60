namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.LIS.Environment;

    internal partial class PaymentInsuranceForm : ScannerForm
    {
        /// <summary>
        /// After a post, recomputes on a worker thread the billing status of the orders behind the
        /// posted invoices, whose totals the post changed (as UpdateInvoiceBillingStatus does after
        /// a pending post). ButtonOkClick awaits it before reloading.
        /// </summary>
        private Task RefreshChargeTotalsAsync(IEnumerable<int> invoiceIds)
        {
            List<int> ids = invoiceIds.ToList();
            return Task.Run(() =>
            {
                if (!ids.Any())
                    return;

                using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceService>())
                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                {
                    List<int> orderIds = invoiceService.GetOrderByInvoiceIds(ids).ToList();
                    orderService.UpdateBillingStatus(orderIds);
                }
            });
        }
    }
}
