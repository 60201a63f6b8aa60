/*
 * A per-diem payment: an amount, code and date against one per-diem invoice, with an optional
 * payment method and a list of adjustments. It does not derive from BillingTransaction, so it
 * stands apart from BillingPayment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    public class BillingPaymentPerDiem : LISEntity
    {
        /// <summary>
        /// Adjustments starts empty, so adjustments can be added to a new instance at once.
        /// </summary>
        public BillingPaymentPerDiem()
        {
            Adjustments = new List<BillingAdjustmentPerDiem>();
        }
        public decimal Amount { get; set; }
        public string Code { get; set; }
        public DateTime Date { get; set; }
        public int BillingInvoicePerDiemId { get; set; }
        public virtual BillingInvoicePerDiem BillingInvoicePerDiem { get; set; }
        public int? PaymentMethodId { get; set; }
        public virtual BillingPaymentMethod PaymentMethod { get; set; }
        public virtual ICollection<BillingAdjustmentPerDiem> Adjustments { get; set; }
    }
}
