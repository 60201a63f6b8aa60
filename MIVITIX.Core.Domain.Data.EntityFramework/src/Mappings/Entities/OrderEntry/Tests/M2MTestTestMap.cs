/*
 * Maps a parent-child link between tests, ordered by OrdinalNumber.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Tests;

internal class M2MTestTestMap : LISEntityMap<M2MTestTest>
{
    public M2MTestTestMap()
    {
        Property(m => m.OrdinalNumber).IsRequired();

        HasRequired(m => m.Child).WithMany()
            .HasForeignKey(m => m.ChildId);
        // Parent is optional, so a row may store a child with a null ParentId.
        HasOptional(m => m.Parent).WithMany()
            .HasForeignKey(m => m.ParentId);
    }
}
