/*
 * Invoice row for collection letters: code, status, amount and balance, date, bill-to, order,
 * patient identity, client and current letter level.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class InvoiceCollectionLetterDTO : LISDTO
    {
        public string Code { get; set; }
        public BillingInvoiceStatus Status { get; set; }
        public decimal Amount { get; set; }
        public decimal Balance { get; set; }
        public DateTime Date { get; set; }
        public BillingType BillTo { get; set; }
        public int OrderId { get; set; }
        public string Order { get; set; }
        public int PatientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Nullable, since a patient's birth date may be unknown.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public string Client { get; set; }
        /// <summary>
        /// Collection-letter stage reached by this invoice.
        /// </summary>
        public BillingCollectionLetterLevel CollectionLetterLevel { get; set; }
   }
}
