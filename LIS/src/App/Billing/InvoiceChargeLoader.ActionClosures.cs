using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            internal string GetValueFromPair(KeyValuePair<int, string> pair) => pair.Value;

            internal bool IsActiveCharge(ChargeClientPatientDTO charge) => charge.IsActive;

            internal int GetChargeOrderId(ChargeClientPatientDTO charge) => charge.OrderId;

            internal int GetInvoiceId(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceIdForBatch(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceIdForCreate(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceIdForDiagnosis(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoicePatientId(InvoiceClientPatientDTO invoice) => invoice.PatientID;

            internal int SelectInvoiceIdentity(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int SelectInvoiceEntryId(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int SelectInvoiceGroupId(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int SelectInvoiceNumber(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int SelectInvoiceRecordId(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal bool IsOrderJobIncomplete(InvoiceClientPatientDTO invoice) => invoice.OrderJobStatus != OrderRequisitionStatus.Completed;
        }
            /// <summary>
        /// Gives back the billing locks (taken in GetOrdersByIds) of the orders that left the list.
        /// </summary>
        private sealed class BackgroundClosure
        {
            public InvoiceChargeLoader Owner;

            public IEnumerable<int> OrderIds;

            internal void ApplyConcurrence()
            {
                Owner.changeTracker.ReleaseLocks<Order>(OrderIds, ConcurrenceArea.Billing);
            }
        }
            private sealed class OrderIdFilter
        {
            public IEnumerable<int> OrderIds;

            internal bool ContainsInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        private sealed class InvoiceIdFilter
        {
            public int[] InvoiceIds;

            internal bool ContainsInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return InvoiceIds.Contains(invoice.Id);
            }
        }

        private sealed class InvoiceIdHolder
        {
            public List<int> OrderIds;

            internal bool ContainsOrder(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }
            /// <summary>
        /// Charges are waived first and the billing status is updated afterwards on the same ids.
        /// </summary>
        private sealed class ChargeContext
        {
            public InvoiceIdHolder Filter;

            public MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService Charges;

            public MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService BillingOrders;

            internal void WaiveAndUpdateBilling()
            {
                Charges.WaiveOrderCharges(Filter.OrderIds);
                BillingOrders.UpdateBillingStatus(Filter.OrderIds);
            }
        }

        private sealed class DiagnosisClosure
        {
            public List<int> OrderIds;

            public List<int> DiagnosisIds;

            public MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService DiagnosisService;

            internal void AddDiagnosisToOrder()
            {
                DiagnosisService.AddDiagnosisToOrder(OrderIds, DiagnosisIds);
            }
        }

        private sealed class DiagnosisClosure2
        {
            public List<int> PatientIds;

            public List<int> DiagnosisIds;

            public MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService DiagnosisService;

            internal void AddDiagnoses()
            {
                DiagnosisService.AddDiagnosisToPatient(PatientIds, DiagnosisIds);
            }
        }
    }
}
