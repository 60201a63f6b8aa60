/*
 * Gathers one patient's identity, contact and location details and account totals for the
 * account-management view, with the patient's transactions. All totals are independent settable
 * decimals with no derivation here. Unlike the client version, it has no per-diem totals.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement
{
    public class AccountManagementPatientDTO : LISDTO
    {      
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so an unknown birth date stays null rather than falling back to a default
        /// date.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Unit { get; set; }
        public string Room { get; set; }
        public string Address { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public decimal TotalInvoices { get; set; }
        public decimal TotalInvoiceVoided { get; set; }
        public decimal TotalPayments { get; set; }
        public decimal TotalAdjustments { get; set; }
        public decimal TotalRefunds { get; set; }
        public decimal TotalUsedCredits { get; set; }
        public decimal TotalRefundableCredits { get; set; }
        public decimal AvailableRefundableCredit { get; set; }
        public decimal AvailableNonRefundableCredit { get; set; }
        /// <summary>
        /// Left null until assigned, so check it before iterating.
        /// </summary>
        public IList<AccountManagementPatientTransactionsDTO> Transactions { get; set; }

        public decimal TotalOpenAdjusments { get; set; }
        public decimal TotalOpenPayments { get; set; }
        public decimal TotalOpenUsedCredits { get; set; }
        public decimal TotalOpenInvoices { get; set; }
    }
}
