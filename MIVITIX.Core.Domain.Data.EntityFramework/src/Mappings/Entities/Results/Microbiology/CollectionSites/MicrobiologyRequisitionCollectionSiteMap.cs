/*
 * Maps MicrobiologyRequisitionCollectionSite, a row linking one RequisitionTest, which lists it in
 * CollectionSites, to one CollectionSite. Both keys are required, and CollectionSite keeps no
 * navigation back to these rows.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.CollectionSites
{
    internal class MicrobiologyRequisitionCollectionSiteMap : LISEntityMap<MicrobiologyRequisitionCollectionSite>
    {
        public MicrobiologyRequisitionCollectionSiteMap()
        {
            HasRequired(t => t.RequisitionTest).WithMany(m=>m.CollectionSites).HasForeignKey(t=>t.RequisitionTestId);
            HasRequired(t => t.CollectionSite).WithMany().HasForeignKey(t => t.CollectionSiteId);
        }
    }
}
