/*
 * Flattens one order and its invoice into a single row: client and patient identity, order and
 * invoice codes and statuses, billed, paid, cost and adjustment amounts, and last-modified stamps.
 * It has no behaviour and no navigation properties, so it only carries values that are filled
 * elsewhere.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions
{
    public class BillingOrderPaymentData : LISEntity
    {
        //--Client Info
        public int ClientId { get; set; }

        //-- Order Info
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }

        //-- Order Patient Info
        public string PatientFirstName { get; set; }
        public string PatientMiddleName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientGender { get; set; }
        public int PatientId { get; set; }
        public DateTime? PatientBirthDate { get; set; }

        //-- Order Invoice Info
        public OrderStatus OrderStatus { get; set; }
        public DateTime OrderDate { get; set; }

        public DateTime? OrderCollectionDate { get; set; }

        public DateTime? OrderCreationDate { get; set; }

        //-- Invoice info:
        public int InvoiceId { get; set; }
        public string InvoiceCode { get; set; }
        public DateTime InvoiceDate { get; set; }
        public BillingInvoiceStatus InvoiceStatus { get; set; }
        /// <summary>
        /// Amounts come in pairs: InvoiceBilled, InvoicePaid and InvoiceAdjustment cover the whole
        /// invoice, and OrderBilled, OrderPaid and OrderAdjustment cover this order.
        /// </summary>
        public decimal InvoiceBalance { get; set; }
        public decimal InvoiceBilled { get; set; }
        public decimal OrderBilled { get; set; }
        public BillingType BillingInfo { get; set; }

        public decimal InvoicePaid { get; set; }
        public decimal OrderPaid { get; set; }
        public decimal OrderCost { get; set; }
        public BillingTransactionType TransactionType { get; set; }
        public int? BillTypeId { get; set; }
        public int? PayerId { get; set; }
        public DateTime OrderLastModifiedDate { get; set; }
        public DateTime InvoiceLastModifiedDate { get; set; }
        /// <summary>
        /// Unlike the order and invoice stamps, the payment stamp is nullable, so it can be absent
        /// while the other two are always set.
        /// </summary>
        public DateTime? PaymentLastModifiedDate { get; set; }
        public bool? CalcAllTransactions { get; set; }
        public DateTime CreatedAt { get; set; }

        //--ADJUSTMENT
        public decimal InvoiceAdjustment { get; set; }
        public decimal OrderAdjustment { get; set; }
    }
}
