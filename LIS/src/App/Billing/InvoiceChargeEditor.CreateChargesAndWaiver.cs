using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        private Task<IList<InvoiceClientPatientDTO>> GetInvoicesAsync(IEnumerable<int> orderIds)
        {
            return Task.Run(new GetInvoicesClosure { LookupIds = orderIds }.FetchPatientInvoices);
        }

        private Task<IList<CaseOrderDTO>> GetCaseOrdersAsync(IEnumerable<int> orderIds)
        {
            return Task.Run(new CaseOrderFetch { LookupIds = orderIds }.FetchCaseOrders);
        }

        /// <summary>
        /// Creates the charges of the orders (as InvoiceForm's ChargeCreator does).
        /// </summary>
        private static void CreateCharges(IEnumerable<int> orderIds)
        {
            using (ChargeService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ChargeService>())
            {
                service.CreateChargeBySp(orderIds);
            }
        }

        /// <summary>
        /// The charge grid's reload button reloads the charges of the selected invoices (all
        /// invoices when none is selected), recalculating them.
        /// </summary>
        private void OnChargeGridReload(object sender, EventArgs e)
        {
            LoadCharges(true);
        }

        private sealed class OrderIdFilter
        {
            public List<int> OrderIds;

            internal bool MatchesOrderId(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        /// <summary>
        /// Charges are waived first and the billing status is updated afterwards on the same ids.
        /// </summary>
        private sealed class OrderWaiver
        {
            public OrderIdFilter Owner;

            public ChargeService ChargeService;

            public BillingOrderService BillingOrderService;

            internal void WaiveAndUpdateBilling()
            {
                ChargeService.WaiveOrderCharges(Owner.OrderIds);
                BillingOrderService.UpdateBillingStatus(Owner.OrderIds);
            }
        }
            private sealed partial class ChargeQueueWorker
        {
            /// <summary>
            /// Producer side: takes id batches from InputQueue until adding is completed, loads
            /// their charges and hands them to ChargeBatches for the single consumer.
            /// </summary>
            internal void ConsumeInputQueue()
            {
                foreach (var ids in InputQueue.GetConsumingEnumerable())
                {
                    ChargeBatches.Add(new ChargeFetch { LookupIds = ids, IncludeCharges = Owner.ShouldRefresh }.FetchPatientCharges());
                }
            }
        }
    }
}
