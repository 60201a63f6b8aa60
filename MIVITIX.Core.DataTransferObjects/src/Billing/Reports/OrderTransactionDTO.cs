/*
 * A flat row that combines client, order, patient and invoice values for an order-transaction
 * report, with settable properties only and no logic. Amounts come as separate invoice-level and
 * order-level pairs (billed, paid, adjustment), and no property derives one from the other, so
 * whoever fills the row must keep them consistent.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class OrderTransactionDTO : LISDTO
    {
        //Client
        public int ClientId { get; set; }
        public BillingType BillingInfo { get; set; }

        //Order
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }

        //Patient
        public string PatientFirstName { get; set; }
        public string PatientMiddleName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientGender { get; set; }
        public int PatientId { get; set; }
        /// <summary>
        /// PatientBirthDate, OrderCollectionDate and OrderCreationDate are nullable, while
        /// OrderDate and InvoiceDate are not, so those two read as DateTime.MinValue when never
        /// set.
        /// </summary>
        public DateTime? PatientBirthDate { get; set; }

        //Order
        public OrderStatus OrderStatus { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? OrderCollectionDate { get; set; }
        public DateTime? OrderCreationDate { get; set; }

        //Invoice
        public int InvoiceId { get; set; }
        public string InvoiceCode { get; set; }
        public DateTime InvoiceDate { get; set; }
        public BillingInvoiceStatus InvoiceStatus { get; set; }
        public decimal InvoiceBalance { get; set; }
        public decimal InvoiceBilled { get; set; }
        public decimal OrderBilled { get; set; }
        public decimal InvoicePaid { get; set; }
        public decimal OrderPaid { get; set; }
        public decimal InvoiceAdjustment { get; set; }
        public decimal OrderAdjustment { get; set; }

        public decimal OrderCost { get; set; }
        public BillingTransactionType TransactionType { get; set; }

        /// <summary>
        /// BillTypeId and PayerId are nullable so a row can have no bill type or payer; the three
        /// count properties default to zero when unset.
        /// </summary>
        public int? BillTypeId { get; set; }
        public int? PayerId { get; set; }
        public int CountOrders { get; set; }
        public int CountInvoices { get; set; }
        public int CountPayments { get; set; }
    }
}
