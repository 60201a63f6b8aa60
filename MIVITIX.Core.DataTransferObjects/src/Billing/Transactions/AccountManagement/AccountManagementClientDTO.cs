/*
 * Gathers one client's contact details, address and account totals for the account-management
 * view, together with its transactions. Every total is a plain settable decimal. Nothing here
 * derives one total from another or from the Transactions list, so whoever fills the object must
 * keep them consistent.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement
{
    public class AccountManagementClientDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string FederalId { get; set; }
        public string StateId { get; set; }
        public string WebSite { get; set; }

        public string Address { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }

        /// <summary>
        /// The per-diem totals sit beside the general ones as separate values; this class does not
        /// add either into the other.
        /// </summary>
        public decimal TotalInvoices { get; set; }
        public decimal TotalInvoicesPerDiem { get; set; }

        public decimal TotalInvoiceVoided { get; set; }

        public decimal TotalPayments { get; set; }
        public decimal TotalPaymentsPerDiem { get; set; }

        public decimal TotalAdjustments { get; set; }
        public decimal TotalAdjustmentsPerDiem { get; set; }

        public decimal TotalRefunds { get; set; }

        public decimal TotalUsedCredits { get; set; }
        public decimal TotalRefundableCredits { get; set; }
        public decimal AvailableRefundableCredit { get; set; }
        public decimal AvailableNonRefundableCredit { get; set; }
        /// <summary>
        /// Not initialised, so it is null until a caller assigns a list.
        /// </summary>
        public IList<AccountManagementClientTransactionsDTO> Transactions { get; set; }
        public decimal TotalOpenInvoices { get; set; }
        public decimal TotalOpenAdjusment { get; set; }
        public decimal TotalOpenPayments { get; set; }
        public decimal TotalOpenUsedCredits { get; set; }
    }
}
