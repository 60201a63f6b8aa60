/*
 * Maps BillingLifeStage with a unique Code index and many-to-many links to orders and
 * requisitions. Both links can be navigated from either side.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing
{
    internal class BillingLifeStageMap : LISEntityMap<BillingLifeStage>
    {
        public BillingLifeStageMap()
        {
            HasIndex(b => b.Code).IsUnique();

            HasMany(d => d.Orders).WithMany(x => x.LifeStages).Map(m =>
            {
                m.ToTable("M2MBillingLifeStageOrder");
                // LifeStageId holds this entity's key and the right key holds the linked order's
                // key; the requisition table below follows the same pattern.
                m.MapLeftKey("LifeStageId");
                m.MapRightKey("OrderId");
            });

            HasMany(d => d.Requisitions).WithMany(x => x.LifeStages).Map(m =>
            {
                m.ToTable("M2MBillingLifeStageRequisition");
                m.MapLeftKey("LifeStageId");
                m.MapRightKey("RequisitionId");
            });
        }
    }
}
