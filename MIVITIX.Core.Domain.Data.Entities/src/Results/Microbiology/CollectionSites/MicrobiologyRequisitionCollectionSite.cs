/*
 * Join row attaching one collection site to one requisition test by RequisitionTestId, the
 * requisition-side counterpart of the order collection-site row.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites
{
    public class MicrobiologyRequisitionCollectionSite : LISEntity
    {
        public int RequisitionTestId { get; set; }
        public virtual RequisitionTest RequisitionTest { get; set; }
        public int CollectionSiteId { get; set; }
        public virtual CollectionSite CollectionSite { get; set; }
    }
}
