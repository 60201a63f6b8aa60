using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            internal bool AreChargesUnloaded(InvoiceClientPatientDTO invoice)
            {
                return !invoice.ChargesFullyLoaded;
            }

            internal void MarkChargesLoaded(InvoiceClientPatientDTO invoice)
            {
                invoice.ChargesFullyLoaded = true;
            }

            internal void SetOrderJobInProgress(InvoiceClientPatientDTO invoice)
            {
                invoice.OrderJobStatus = OrderRequisitionStatus.InProgress;
            }

            internal bool IsOrderJobInProgress(InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderJobStatus == OrderRequisitionStatus.InProgress;
            }

            internal bool IsOrderJobCompleted(InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderJobStatus == OrderRequisitionStatus.Completed;
            }

            internal bool HasPendingOrderJob(InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderJobStatus == OrderRequisitionStatus.Pending || invoice.OrderJobStatus == OrderRequisitionStatus.InProgress;
            }

            internal int GetInvoiceRecordKey(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceRecordSlot(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceRecordToken(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetInvoiceRecordSerial(InvoiceClientPatientDTO invoice) => invoice.Id;

            internal int GetPatientIdOfInvoice(InvoiceClientPatientDTO invoice) => invoice.PatientID;

            internal bool HasCharges(InvoiceClientPatientDTO invoice) => invoice.Charges != null;

            internal bool HasChargeCollection(InvoiceClientPatientDTO invoice) => invoice.Charges != null;

            internal bool HasChargesLoaded(InvoiceClientPatientDTO invoice) => invoice.Charges != null;

            internal IEnumerable<ChargeClientPatientDTO> GetChargesCollection(InvoiceClientPatientDTO invoice) => invoice.Charges;

            internal IEnumerable<ChargeClientPatientDTO> GetChargeSet(InvoiceClientPatientDTO invoice) => invoice.Charges;

            internal IEnumerable<ChargeClientPatientDTO> GetChargesEnumerable(InvoiceClientPatientDTO invoice) => invoice.Charges;

            internal IEnumerable<ChargeClientPatientDTO> GetChargesOrEmpty(InvoiceClientPatientDTO invoice) => invoice.Charges ?? Enumerable.Empty<ChargeClientPatientDTO>();

            internal bool IsNotCancelledCharge(ChargeClientPatientDTO charge) => charge.ChargeStatus != BillingChargeStatus.Cancelled;

            internal decimal GetChargeAmount(ChargeClientPatientDTO charge) => charge.Amount;

            /// <summary>The invoice fingerprint covers charge identity and order.</summary>
            internal string GetChargeRecordKey(ChargeClientPatientDTO charge) => $"{charge.ChargeId}{charge.CptCodeId}{charge.OrderId}";

            internal string GetChargeRecordSerial(ChargeClientPatientDTO charge) => $"{charge.ChargeId}{charge.CptCodeId}{charge.OrderId}";
        }
    }
}
