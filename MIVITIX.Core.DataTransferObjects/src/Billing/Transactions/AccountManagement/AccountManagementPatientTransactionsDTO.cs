/*
 * Describes one row of a patient's account history. Each row repeats the patient's name parts and
 * birth date alongside the transaction type, code, amount, balance, optional parent id and
 * optional invoice status.
 */
using MIVITIX.Core.Shared.Enums.Transactions;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement
{
    public class AccountManagementPatientTransactionsDTO : LISDTO
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public BillingTransactionType TransactionType { get; set; }
        public string Code { get; set; }
        public decimal Amount { get; set; }
        public decimal Balance { get; set; }
        public int? ParentId { get; set; }
        public BillingInvoiceStatus? Status { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public bool IsRebilled { get; set; }
        public bool IsVoided { get; set; }
        public int TransId { get; set; }
    }
}
