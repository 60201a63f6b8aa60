/*
 * Maps the link row that joins a requisition to a standing order through two required foreign
 * keys.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry;

internal class RequisitionStandingOrderMap : LISEntityMap<RequisitionStandingOrder>
{
    public RequisitionStandingOrderMap()
    {
        // With cascade off, a standing order still linked to requisitions cannot be deleted until
        // those link rows are removed.
        HasRequired(t => t.StandingOrder).WithMany(m => m.Requisitions)
            .HasForeignKey(f => f.StandingOrderId)
            .WillCascadeOnDelete(false);

        HasRequired(t => t.Requisition).WithMany(m => m.StandingOrders)
            .HasForeignKey(f => f.RequisitionId);
    }
}
