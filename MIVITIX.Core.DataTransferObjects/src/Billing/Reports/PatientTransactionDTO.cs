/*
 * Extends TransactionDTO with grouping, sending status, balance, parent link, sort and status
 * fields; TransactionLetterDTO's constructor copies from it.
 */
using System;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class PatientTransactionDTO : TransactionDTO
    {
        public DateTime ParentDate { get; set; }
        public int GroupId { get; set; }
        public BillingSendingStatus SendingStatus { get; set; }
        public decimal Balance { get; set; }
        /// <summary>
        /// Declared as int?, so it hides the base class's int ParentTransactionId; code holding a
        /// TransactionDTO reference reads the base value.
        /// </summary>
        public int? ParentTransactionId { get; set; }
        public int Sort { get; set; }
        public int TransactionPatientId { get; set; }
        public BillingInvoiceStatus Status { get; set; }
    }
}
