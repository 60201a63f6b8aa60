/*
 * Requires a code and lock box id on each pick-up day. Each day belongs to exactly one client
 * through a non-nullable key, and may follow a scheduler.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common;

internal class PickUpDayMap : LISEntityMap<PickUpDay>
{
    public PickUpDayMap()
    {
        Property(t => t.Code).IsRequired();
        Property(t => t.LockBoxId).IsRequired();

        HasOptional(p => p.Scheduler)
            .WithMany()
            .HasForeignKey(p => p.SchedulerId);

        HasRequired(p => p.Client)
            .WithMany()
            .HasForeignKey(p => p.ClientId);
    }
}
