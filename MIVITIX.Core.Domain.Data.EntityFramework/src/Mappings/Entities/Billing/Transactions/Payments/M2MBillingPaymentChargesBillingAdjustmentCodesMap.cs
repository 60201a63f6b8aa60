/*
 * Registers M2MBillingPaymentChargesBillingAdjustmentCodes as an entity of its own, with its
 * layout left to LISEntityMap and conventions.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Payments;

class M2MBillingPaymentChargesBillingAdjustmentCodesMap : LISEntityMap<M2MBillingPaymentChargesBillingAdjustmentCodes>
{
    public M2MBillingPaymentChargesBillingAdjustmentCodesMap()
    {
    }
}
