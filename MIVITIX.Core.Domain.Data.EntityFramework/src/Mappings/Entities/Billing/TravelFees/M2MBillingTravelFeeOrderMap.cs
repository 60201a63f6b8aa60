/*
 * Maps M2MBillingTravelFeeOrder and names BillingUnits with no extra facets, so its column keeps
 * EF's default settings.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.TravelFees
{
    internal class M2MBillingTravelFeeOrderMap : LISEntityMap<M2MBillingTravelFeeOrder>
    {
        public M2MBillingTravelFeeOrderMap()
        {
            Property(x => x.BillingUnits);
        }
    }
}
