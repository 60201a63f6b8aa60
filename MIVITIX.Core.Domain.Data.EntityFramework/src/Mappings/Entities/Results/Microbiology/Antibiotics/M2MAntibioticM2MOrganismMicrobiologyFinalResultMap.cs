/*
 * Maps the entity that pairs one Antibiotic with one M2MOrganismMicrobiologyFinalResult as a row
 * of its own. Both foreign keys, AntibioticId and M2MOrganismMicrobiologyFinalResultId, are
 * required, and each side lists these rows in M2MAntibioticM2MOrganismMicrobiologyFinalResults.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Antibiotics
{
    internal class M2MAntibioticM2MOrganismMicrobiologyFinalResultMap : LISEntityMap<M2MAntibioticM2MOrganismMicrobiologyFinalResult>
    {
        public M2MAntibioticM2MOrganismMicrobiologyFinalResultMap()
        {
            HasRequired(t => t.Antibiotic).WithMany(m => m.M2MAntibioticM2MOrganismMicrobiologyFinalResults).HasForeignKey(t => t.AntibioticId);
            HasRequired(t => t.M2MOrganismMicrobiologyFinalResult).WithMany(m => m.M2MAntibioticM2MOrganismMicrobiologyFinalResults).HasForeignKey(t => t.M2MOrganismMicrobiologyFinalResultId);
        }
    }
}
