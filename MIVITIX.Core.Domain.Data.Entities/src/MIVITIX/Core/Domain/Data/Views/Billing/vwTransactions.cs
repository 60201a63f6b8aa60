/*
 * Row shape for billing transactions, giving type, amount, date and bill-to. Client, patient, bill
 * type, payer, invoice status, payment and code fields sit beside them, along with a collection of
 * invoice-to-order links.
 */
using MIVITIX.Core.Domain.Data.Entities;
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.Views.Billing
{
    public class vwTransactions : LISEntity
    {
        public string Code { get; set; }
        public BillingTransactionType Type { get; set; }
        /// <summary>
        /// Amount is always present while Balance is nullable, so a missing balance reads null
        /// rather than 0.
        /// </summary>
        public decimal Amount { get; set; }
        public DateTime Date { get; set; }
        public int? ParentTransactionId { get; set; }
        public BillingType BillTo { get; set; }

        public int? ClientId { get; set; }
        public string Client { get; set; }

        public int? PatientId { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public DateTime? PatientBirthDate { get; set; }

        public int? BillTypeId { get; set; }
        public string BillType { get; set; }

        public int? PayerId { get; set; }
        public string Payer { get; set; }

        public string OrderCode { get; set; }

        /// <summary>
        /// Both invoice statuses are nullable, so a row may carry neither.
        /// </summary>
        public BillingInvoiceStatus? InvoiceStatus { get; set; }
        public BillingSendingStatus? InvoiceSendingStatus { get; set; }

        public PaymentMethod? PaymentMethod { get; set; }

        public string AdjustmentCodes { get; set; }
        public string RemarkCodes { get; set; }

        public decimal? Balance { get; set; }

        public BillingHoldCriteria HoldCriteria { get; set; }

        public bool PatientResponsability { get; set; }

        /// <summary>
        /// Each vwInvoiceOrder here points back through its Invoice navigation; this collection is
        /// kept apart from the single nullable OrderId below.
        /// </summary>
        public virtual ICollection<vwInvoiceOrder> Orders { get; set; }


        public int? OrderId { get; set; }
    }
}
