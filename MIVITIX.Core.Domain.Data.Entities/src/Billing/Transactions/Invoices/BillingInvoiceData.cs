/*
 * One line item of an invoice: a charge with a price, a unit count and a position, the deductible,
 * coinsurance and copay split, and the payment allocations recorded against it.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices
{
    /*
     * BillingDetail
     */
    public class BillingInvoiceData : LISEntity
    {
        public virtual BillingInvoice Invoice { get; set; }
        public int InvoiceId { get; set; }
        
        public decimal Price { get; set; }
        
        public int Units { get; set; }
        
        public virtual Charge Charge { get; set; }
        public int ChargeId { get; set; }
        public int Position { get; set; }
        
        public decimal Deductible { get; set; }

        public decimal CoIns { get; set; }

        public decimal CoPay { get; set; }
  
        /// <summary>
        /// Holds the per-payment allocations for this line, and each allocation points back through
        /// its BillingInvoiceDataId.
        /// </summary>
        public ICollection<BillingPaymentCharges> paymentCharges { get; set; }
    }
}
