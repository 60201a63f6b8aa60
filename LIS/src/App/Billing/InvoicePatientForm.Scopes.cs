using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        /// <summary>
        /// State of RemoveSelectedCharges: the charges taken off the grid and the ids of the
        /// invoices whose charges are all settled.
        /// </summary>
        private sealed class ChargeIdScope
        {
            public IEnumerable<ChargeClientPatientDTO> charges;
            public IEnumerable<int> chargeIds;

            internal bool ContainsChargeId(ChargeClientPatientDTO charge)
            {
                return charges.Any(removed => removed.ChargeId == charge.ChargeId);
            }

            internal bool IsInChargeIds(InvoiceClientPatientDTO invoice)
            {
                return chargeIds.Contains(DelegateCache.Instance.GetInvoiceTag(invoice));
            }
        }

        /// <summary>
        /// One removed charge (the field keeps the caller's name) matched against the invoices
        /// and their charge lists.
        /// </summary>
        private sealed class InvoiceChargeScope
        {
            public ChargeClientPatientDTO invoice;

            internal bool HasChargeForInvoice(InvoiceClientPatientDTO candidate)
            {
                return candidate.Charges.Any(MatchesInvoiceChargeOther);
            }

            internal bool MatchesInvoiceChargeOther(ChargeClientPatientDTO charge)
            {
                return charge.ChargeId == invoice.ChargeId;
            }
        }

        private sealed class InvoiceData2
        {
            public List<int> orderIds;

            internal bool IsOrderIncluded(InvoiceClientPatientDTO invoice)
            {
                return orderIds.Contains(DelegateCache.Instance.GetInvoiceIdentity(invoice));
            }
        }

        private sealed class ChargeData
        {
            public InvoiceData2 orderState;
            public ChargeService chargeService;
            public BillingOrderService billingOrderService;

            internal void WaiveCharges()
            {
                chargeService.WaiveOrderCharges(orderState.orderIds);
                billingOrderService.UpdateBillingStatus(orderState.orderIds);
            }
        }

        private sealed class DiagnosisData
        {
            public List<int> OrderIds;
            public List<int> DiagnosisIds;
            public DiagnosisService DiagnosisService;

            internal void AddDiagnosesToOrder()
            {
                DiagnosisService.AddDiagnosisToOrder(OrderIds, DiagnosisIds);
            }
        }

        /// <summary>
        /// AddDiagnosisToSelectedInvoices fills diagnosisIds with the invoices' patient ids and
        /// orderIds with the diagnoses picked in the dialog.
        /// </summary>
        private sealed class DiagnosisInvoiceData
        {
            public List<int> diagnosisIds;
            public List<int> orderIds;
            public DiagnosisService diagnosisService;

            internal void LinkDiagnoses()
            {
                diagnosisService.AddDiagnosisToPatient(diagnosisIds, orderIds);
            }
        }

        private sealed class TravelFeeRequest
        {
            public List<int> orderIds;
            public List<M2MBillingTravelFeeOrderDTO> travelFeeOrders;
            public TravelFeeService travelFeeService;

            internal void AddTravelFeeToOrders()
            {
                travelFeeService.AddTravelFeeToOrder(orderIds, travelFeeOrders);
            }
        }
    }
}
