/*
 * Maps BillingClearingHouse and uses a unique database index so that each clearing house Code is
 * distinct.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing
{
    internal class BillingClearingHouseMap : LISEntityMap<BillingClearingHouse>
    {
        public BillingClearingHouseMap()
        {
            HasIndex(b => b.Code).IsUnique();
        }
    }
}
