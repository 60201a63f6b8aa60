/*
 * Maps M2MBillingTravelFeeStandingOrder and declares BillingUnits with no added facets, so its
 * column takes EF's default settings.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.TravelFees
{
    internal class M2MBillingTravelFeeStandingOrderMap : LISEntityMap<M2MBillingTravelFeeStandingOrder>
    {
        public M2MBillingTravelFeeStandingOrderMap()
        {
            Property(x => x.BillingUnits);
        }
    }
}
