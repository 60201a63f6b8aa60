using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        /// <summary>
        /// Replaces the rows of the given invoice ids with the freshly loaded invoices, on the UI
        /// thread (the load may resume on a worker thread).
        /// </summary>
        private void AttachInvoices(IEnumerable<int> invoiceIds, IList<InvoiceClientPatientDTO> loadedInvoices)
        {
            var closure = new AttachInvoicesClosure { Owner = this, RemovalIds = invoiceIds.ToList(), Invoices = loadedInvoices };
            InvokeOnUiThread3(closure.RemoveSelectedInvoices);
        }

        /// <summary>
        /// Adds the chosen travel fees to the orders (as BillingChargeMenu's TravelFeeAssigner
        /// does); the service is disposed whether or not the add succeeds.
        /// </summary>
        private sealed class TravelFeeAdder
        {
            public IEnumerable<int> OrderIds;
            public List<M2MBillingTravelFeeOrderDTO> TravelFees;

            internal void AddTravelFees()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
                {
                    service.AddTravelFeeFastToOrder(OrderIds, TravelFees);
                }
            }
        }
    }
}
