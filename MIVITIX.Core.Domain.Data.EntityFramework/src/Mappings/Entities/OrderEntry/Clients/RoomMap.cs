/*
 * Stores rooms in the Rooms table with a required, indexed name and an optional unit whose Rooms
 * collection lists them.
 */
using System.Data.Entity.ModelConfiguration.Conventions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Clients;

internal class RoomMap : LISEntityMap<Room>
{
    public RoomMap()
    {
        Property(t => t.Name)
            .IsRequired();

        ToTable("Rooms");

        HasOptional(t => t.Unit)
            .WithMany(t => t.Rooms)
            .HasForeignKey(t => t.UnitId);

        HasIndex(x => x.Name);
    }
}
