/*
 * Maps requisition eligibility log entries the way order ones are mapped: each must belong to one
 * requisition, with indexes on the requisition key and the creation date.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Eligibility;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Eligibility
{
    internal class RequisitionEligibilityLogMap : LISEntityMap<RequisitionEligibilityLog>
    {
        public RequisitionEligibilityLogMap()
        {
            HasIndex(x => x.RequisitionId);
            HasIndex(x => x.CreatedDate);

            // The requisition's EligibilityLogs collection is the inverse side, so both
            // navigations describe one relationship keyed by RequisitionId.
            HasRequired(x => x.Requisition).WithMany(x => x.EligibilityLogs).HasForeignKey(x => x.RequisitionId);
        }
    }
}
