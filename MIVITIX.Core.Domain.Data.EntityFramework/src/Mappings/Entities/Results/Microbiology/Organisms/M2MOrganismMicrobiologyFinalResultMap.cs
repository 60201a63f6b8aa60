/*
 * Maps the row that attaches one Organism to one MicrobiologyFinalResult, with a required Status.
 * The result is keyed by MicrobiologyFinalResultParentId and lists these rows in Organisms; the
 * Organism lists them in M2MOrganismMicrobiologyFinalResults.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Organisms
{
    internal class M2MOrganismMicrobiologyFinalResultMap : LISEntityMap<M2MOrganismMicrobiologyFinalResult>
    {
        public M2MOrganismMicrobiologyFinalResultMap()
        {
            Property(t=>t.Status).IsRequired();
            HasRequired(t => t.Organism).WithMany(m => m.M2MOrganismMicrobiologyFinalResults).HasForeignKey(t => t.OrganismId);
            HasRequired(t => t.MicrobiologyFinalResult).WithMany(t=>t.Organisms).HasForeignKey(t => t.MicrobiologyFinalResultParentId);
        }
    }
}
