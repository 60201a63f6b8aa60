/*
 * An online payment with an amount, code, date, contact phone, email and status. It is charged to
 * one credit card record and linked to the invoices it covers, and Date is spelled
 * global::System.DateTime because the file does not import System.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    public class BillingOnlinePayment : LISEntity
    {
        public decimal Amount { get; set; }
        public string Code { get; set; }
        public global::System.DateTime Date { get; set; }
        public string Phone { get; set; }
        public string ConfirmationEmail { get; set; }
        public BillingOnlinePaymentStatus Status { get; set; }

        public int BillingPaymentCreditCardId { get; set; }
        public virtual BillingPaymentCreditCard BillingPaymentCreditCard { get; set; }
        public virtual ICollection<BillingInvoice> Invoices { get; set; }
    }
}
