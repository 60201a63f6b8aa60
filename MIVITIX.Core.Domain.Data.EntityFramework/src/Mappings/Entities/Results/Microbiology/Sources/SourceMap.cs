/*
 * Makes Source.Code required and links sources to tests many-to-many, with both sides exposing
 * their collections (Tests and Sources).
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Sources
{
    class SourceMap : LISEntityMap<Source>
    {
        public SourceMap()
        {
            this.Property(t => t.Code).IsRequired();
            // No join entity is set up for this link, so Entity Framework creates and fills its
            // own join table.
            this.HasMany(t => t.Tests).WithMany(m => m.Sources);
        }
    }
}
