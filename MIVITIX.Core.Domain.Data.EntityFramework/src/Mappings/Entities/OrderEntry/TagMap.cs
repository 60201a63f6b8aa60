/*
 * Stores Tag in the Tags table and enforces unique codes.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry;

internal class TagMap : LISEntityMap<Tag>
{
    public TagMap()
    {
        ToTable("Tags");
        // The database rejects a duplicate Code on save.
        HasIndex(b => b.Code).IsUnique();
    }
}
