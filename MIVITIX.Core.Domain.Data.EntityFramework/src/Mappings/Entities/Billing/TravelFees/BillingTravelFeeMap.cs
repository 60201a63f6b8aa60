/*
 * Maps BillingTravelFee and enforces a unique Code through a database index.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.TravelFees
{
    internal class BillingTravelFeeMap : LISEntityMap<BillingTravelFee>
    {
        public BillingTravelFeeMap()
        {
            HasIndex(b => b.Code).IsUnique();
        }
    }
}
