/*
 * Maps units with a required code, name and short name, a required client, and an index on Code.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Clients;

internal class UnitMap : LISEntityMap<Unit>
{
    public UnitMap()
    {
        Property(t => t.Code)
            .IsRequired();

        Property(t => t.Name)
            .IsRequired();

        Property(t => t.ShortName)
            .IsRequired();

        // Cascade delete is off, so deleting a client that still has units fails.
        HasRequired(t => t.Client)
            .WithMany(c => c.Units)
            .HasForeignKey(t => t.ClientId)
            .WillCascadeOnDelete(false);

        HasIndex(x => x.Code);
    }
}
