using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Still billable after the per-diem pass: the order is not fully billed yet, pending
            /// or partially billed (as BillingChargeForm's IsBillingStatusOutstanding).
            /// </summary>
            internal bool IsBillable(InvoiceClientPatientDTO invoice)
            {
                return invoice.OrderBillingStatus == MIVITIX.Core.Shared.Enums.BillingStatus.Pending || invoice.OrderBillingStatus == MIVITIX.Core.Shared.Enums.BillingStatus.PartiallyBilled;
            }
        }
    }
}
