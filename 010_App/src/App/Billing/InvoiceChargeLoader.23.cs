using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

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
    }
}
