/*
 * Maps collection sites to an explicitly named table and requires a code, on top of the base map.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common;

internal class CollectionSiteMap : LISEntityMap<CollectionSite>
{
    public CollectionSiteMap()
    {
        Property(t => t.Code).IsRequired();

        ToTable("CollectionSites");
    }
}
