/*
 * Join row between a payment charge and an adjustment code. Besides the two ids, each link carries
 * its own amount and a group code with a description.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments
{
    public class M2MBillingPaymentChargesBillingAdjustmentCodes : LISEntity
    {
        public int PaymentChargeId { get; set; }
        public virtual BillingPaymentCharges PaymentCharge { get; set; }
        public int AdjustmentCodeId { get; set; }
        public virtual BillingAdjusmentCode AdjustmentCode { get; set; }
        public string GroupCode { get; set; }
        public string GroupCodeDescription { get; set; }

        public decimal Amount { get; set; }
    }
}
