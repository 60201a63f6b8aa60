/*
 * Maps BillingPaymentCharges' RemarkCodes many-to-many through a named join table and declares
 * AdjustmentCodes as a one-to-many collection.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

class BillingPaymentChargesMap : LISEntityMap<BillingPaymentCharges>
{
    public BillingPaymentChargesMap()
    {

        // Key columns of this join table take their conventional names.
        HasMany(b => b.RemarkCodes).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingPaymentChargeRemarkCode");
         
        });
    
        HasMany(b => b.AdjustmentCodes);

    }
}
