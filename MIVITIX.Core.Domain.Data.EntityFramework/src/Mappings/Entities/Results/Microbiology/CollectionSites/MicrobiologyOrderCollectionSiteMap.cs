/*
 * Maps MicrobiologyOrderCollectionSite, a row linking one OrderTest, which lists it in
 * CollectionSites, to one CollectionSite. Both keys are required, and CollectionSite has no
 * navigation back to these rows.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.CollectionSites
{
    internal class MicrobiologyOrderCollectionSiteMap : LISEntityMap<MicrobiologyOrderCollectionSite>
    {
        public MicrobiologyOrderCollectionSiteMap()
        {
            HasRequired(t => t.OrderTest).WithMany(m=>m.CollectionSites).HasForeignKey(t=>t.OrderTestId);
            HasRequired(t => t.CollectionSite).WithMany().HasForeignKey(t => t.CollectionSiteId);
        }
    }
}
