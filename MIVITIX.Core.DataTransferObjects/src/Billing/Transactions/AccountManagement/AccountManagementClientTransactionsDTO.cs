/*
 * Describes one row of a client's account history: the transaction type, code, amount and balance,
 * an optional paid amount and invoice status, and an optional parent transaction id.
 */
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement
{
    public class AccountManagementClientTransactionsDTO : LISDTO
    {
        public string Name { get; set; }
        public BillingTransactionType TransactionType { get; set; }
        public string Code { get; set; }
        public decimal Amount { get; set; }
        public decimal Balance { get; set; }
        public decimal? Paid { get; set; }
        public int? ParentId { get; set; }
        public BillingInvoiceStatus? Status { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public decimal InvoiceRebillAmount { get; set; }
        public int TransactionNumber { get; set; }
    }
}
