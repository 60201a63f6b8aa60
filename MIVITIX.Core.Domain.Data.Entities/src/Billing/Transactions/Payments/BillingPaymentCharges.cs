/*
 * Records how much of one payment went to one invoice line: the deductible, coinsurance, copay,
 * amount and patient-responsibility amount, with remark codes attached. Adjustment codes attach
 * through a join entity that also stores a group code and an amount for each link.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    public class BillingPaymentCharges : LISEntity
    {
        public BillingPayment BillingPayment { get; set; }
        public int BillingPaymentId { get; set; }
        public BillingInvoiceData BillingInvoiceData { get; set; }
        public int BillingInvoiceDataId { get; set; }
        public decimal Deductible { get; set; }
        public decimal CoIns { get; set; }
        public decimal CoPay { get; set; }
        public decimal Amount { get; set; }
        public decimal PatientResponsabilityAmount { get; set; }

        public ICollection<BillingRemarkCode> RemarkCodes { get; set; }
        public ICollection<M2MBillingPaymentChargesBillingAdjustmentCodes> AdjustmentCodes { get; set; }
    }
}
