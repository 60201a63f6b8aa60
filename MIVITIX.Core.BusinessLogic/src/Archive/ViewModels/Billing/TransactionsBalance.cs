/*
 * Holds invoice, rebill, void, payment, adjustment, refund and credit totals for a transaction
 * summary.
 */
using System;
 
namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public class TransactionsBalance
    {
        public decimal InvoiceOrderAmount { get; set; }
        public decimal InvoicePerDiemAmount { get; set; }
        public decimal InvoiceBalance { get; set; }

        /// <summary>
        /// Only InvoiceAmount is derived, as order plus per-diem amounts. InvoiceBalance is set
        /// separately and is not computed from the other totals.
        /// </summary>
        public decimal InvoiceAmount { get { return InvoiceOrderAmount + InvoicePerDiemAmount; } }

        public decimal RebilledAmount { get; set; }
        public decimal VoidedAmount { get; set; }

        public decimal PaymentsAmount { get; set; }
        public decimal AdjusmentsAmount { get; set; }
        public decimal RefundsAmount { get; set; }
        public decimal CreditsAmount { get; set; }
    }
} 
