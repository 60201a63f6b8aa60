/*
 * Maps M2MBillingTravelFeeRequisition and declares BillingUnits with no added facets, so its
 * column takes EF's default settings.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.TravelFees
{
    internal class M2MBillingTravelFeeRequisitionMap : LISEntityMap<M2MBillingTravelFeeRequisition>
    {
        public M2MBillingTravelFeeRequisitionMap()
        {
            Property(x => x.BillingUnits);
        }
    }
}
