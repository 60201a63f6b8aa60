/*
 * Tallies an order's invoices by billing status and answers summary questions about them. The
 * constructor reads the invoice list from the order once and counts its Opened, Paid and PastDue
 * entries. The boolean properties read only those counts, except HasAnyPayment, which goes back to
 * the kept list. After Dispose drops the list, HasAnyPayment reports false while the counts keep
 * their values.
 */
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers.AuxiliarEntities
{
    [Obsolete("This wont be used anymore.", false)]
    public class InvoicesInfo : IDisposable
    {
        /// <summary>
        /// Kept after construction only for HasAnyPayment; Dispose sets it to null.
        /// </summary>
        private List<InvoiceOrder> _invoiceOrders;

        public InvoicesInfo(Order order)
        {
            this.Initializer(order);
        }

        private void Initializer(Order order)
        {
            this._invoiceOrders = order.GetInvoiceOrders();
            // An order with no invoices leaves all three counts at zero.
            if (this._invoiceOrders.Count == 0)
                return;
            InvoiceBillingStatus invoiceBillingStatus1 = InvoiceBillingStatus.Paid;
            InvoiceBillingStatus invoiceBillingStatus2 = InvoiceBillingStatus.Opened;
            InvoiceBillingStatus invoiceBillingStatus3 = InvoiceBillingStatus.PastDue;
            foreach (InvoiceOrder invoiceOrder in this._invoiceOrders)
            {
                // Statuses other than these three, such as Rebilled or Voided, add to no counter.
                if (invoiceOrder.Status == invoiceBillingStatus2)
                    ++this.Open;
                else if (invoiceOrder.Status == invoiceBillingStatus1)
                    ++this.Paid;
                else if (invoiceOrder.Status == invoiceBillingStatus3)
                    ++this.PastDue;
            }
        }

        public int Open { get; set; }

        public int Paid { get; set; }

        public int PastDue { get; set; }

        public bool HasAnyInvoice => this.Open > 0 || this.Paid > 0 || this.PastDue > 0;

        public bool HasPending => this.Open > 0 || this.PastDue > 0;

        public bool OnlyHasPaid => this.Open == 0 && this.Paid > 0;

        public bool HasAnyPayment
        {
            get
            {
                // Each invoice is wrapped in a business object to read its amount paid, and Any
                // stops at the first invoice with a positive amount.
                return this._invoiceOrders != null && this._invoiceOrders.Count != 0 && this._invoiceOrders.Any<InvoiceOrder>(t => new InvoiceOrderBusinessObject(t).AmountPaid > Decimal.Zero);
            }
        }

        public void Dispose() => this._invoiceOrders = null;
    }
}
