/*
 * Extends a billing transaction into an invoice with its orders, line items, online payments,
 * status, sending status, reference lab cost and report comment. Client, insurance and patient
 * invoices derive from it.
 */
using  MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices
{
    /*
     * Is the reference for all diferents types of Invoices.
     */

    public class BillingInvoice : BillingTransaction
    {
        public virtual ICollection<Order> Orders { get; set; }

        public virtual ICollection<BillingInvoiceData> InvoiceData { get; set; }

        public virtual ICollection<BillingOnlinePayment> BillingOnlinePayments { get; set; }

        public BillingInvoiceStatus Status { get; set; }

        public BillingSendingStatus SendingStatus { get; set; }
       
        public decimal ReferenceLabCost { get; set; }

        /// <summary>
        /// Balance has a private setter, so outside code can read it but cannot assign it.
        /// </summary>
        public decimal Balance { get; private set; }

        [MaxLength(10)]
        public string SecretCode { get; set; }

        public string ReportComment { get; set; }
    }
}
