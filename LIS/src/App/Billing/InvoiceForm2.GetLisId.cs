using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            internal int GetLisId(InvoiceClientPatientDTO invoice)
            {
                return invoice.LisId;
            }
        }
            private sealed partial class InvoiceOrderMatcher
        {
            public InvoiceClientPatientDTO Invoice;
        }
    }
}
