/*
 * Reports whether an invoice can be voided: CanVoid is true only when there are no payments, no
 * held payments and no payments pending review.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class VoidInvoiceValidationResult
    {
        public bool HasPaymentsPendingReview { get; set; }
        public bool HasPaymentsOnHold { get; set; }
        public bool HasPayments { get; set; }

        public bool CanVoid => !HasPayments && !HasPaymentsOnHold && !HasPaymentsPendingReview;
    }
}
