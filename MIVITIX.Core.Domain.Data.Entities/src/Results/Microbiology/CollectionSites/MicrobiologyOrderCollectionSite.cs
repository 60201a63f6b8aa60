/*
 * Join row attaching one collection site to one M2MOrderTest by OrderTestId; nothing here limits a
 * test to one site.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites
{
    public class MicrobiologyOrderCollectionSite : LISEntity
    {
        public int OrderTestId { get; set; }
        public virtual M2MOrderTest OrderTest { get; set; }
        public int CollectionSiteId { get; set; }
        public virtual CollectionSite CollectionSite { get; set; }
    }
}
