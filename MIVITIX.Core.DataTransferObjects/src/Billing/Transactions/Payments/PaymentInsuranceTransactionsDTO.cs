/*
 * Describes one billing transaction on an invoice: its type, status, code, date, payment details,
 * an Editable flag and its per-charge amounts. Charges starts as an empty list, and Amount is
 * stored rather than computed from the charges.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentInsuranceTransactionsDTO : LISDTO
    {
        public PaymentInsuranceTransactionsDTO()
        {
            Charges = new List<PaymentInsuranceTransactionChargesDTo>();
        }

        public BillingTransactionType TransactionType { get; set; }

        public decimal Amount { get; set; }

        public int Status { get; set; }

        public int InvoiceId { get; set; }

        public string Code { get; set; }

        public DateTime Date { get; set; }

        public PaymentInfoDTO PaymentInfoDto { get; set; }

        public bool Editable { get; set; }

        public List<PaymentInsuranceTransactionChargesDTo> Charges { get; set; }
    }
}
