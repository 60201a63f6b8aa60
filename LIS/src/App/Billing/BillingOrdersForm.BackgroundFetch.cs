using System.Collections.Generic;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;

namespace App.Billing
{
    internal partial class BillingOrdersForm
    {
        // FetchOrdersAsync starts both queries before awaiting either, so each runs on a worker
        // thread.
        private Task<List<BillingOrderSearchDTO>> FetchOrdersInBackground(IList<int> orderIds)
        {
            return Task.Run(() => FetchOrders(orderIds));
        }

        private Task<IList<BillTypePayerInfoDTO>> FetchPayerInfoInBackground(IList<int> orderIds)
        {
            return Task.Run(() => FetchPayers(orderIds));
        }

        /// <summary>
        /// Holds the order whose payer columns are being filled and matches payer rows to it.
        /// </summary>
        sealed class OrderPayerContext
        {
            public BillingOrderSearchDTO Criteria;

            internal bool MatchesPatient(PayerGroup2<int, string> payerGroup) => BillingOrdersForm.MatchesPatient(Criteria, payerGroup);

            internal bool MatchesPatientInfo(BillTypePayerInfoDTO payerInfo) => BillingOrdersForm.MatchesPatientInfo(Criteria, payerInfo);
        }
    }
}
