/*
 * Maps the M2MSourceM2MOrderTest join entity, which links one Source to one M2MOrderTest through
 * two required foreign keys and shows up in both ends' M2MSourceM2MOrderTests collections.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Sources
{
    class M2MSourceM2MOrderTestMap : LISEntityMap<M2MSourceM2MOrderTest>
    {
        public M2MSourceM2MOrderTestMap()
        {
            // Required, so a row cannot be saved without an M2MOrderTestId pointing at an existing
            // order test.
            this.HasRequired(t => t.M2MOrderTest).WithMany(m => m.M2MSourceM2MOrderTests).HasForeignKey(t => t.M2MOrderTestId);
            // Also required: each join row names exactly one Source through SourceId.
            this.HasRequired(t => t.Source).WithMany(m => m.M2MSourceM2MOrderTests).HasForeignKey(t => t.SourceId);
        }
    }
}
