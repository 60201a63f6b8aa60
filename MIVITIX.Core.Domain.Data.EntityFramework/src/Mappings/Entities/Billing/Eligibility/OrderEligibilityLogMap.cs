/*
 * Maps order eligibility log entries so that each must belong to one order, with indexes for
 * lookup by order and by creation date.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Eligibility
{
    internal class OrderEligibilityLogMap : LISEntityMap<OrderEligibilityLog>
    {
        public OrderEligibilityLogMap()
        {
            HasIndex(x => x.OrderId);
            HasIndex(x => x.CreatedDate);

            // OrderId is the foreign key of a required relationship, and the order's
            // EligibilityLog collection is its inverse side.
            HasRequired(x => x.Order).WithMany(x => x.EligibilityLog).HasForeignKey(x => x.OrderId);
        }
    }
}
