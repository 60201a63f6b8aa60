/*
 * Maps AntibioticGroup with a non-null Code, joining groups and Organisms many-to-many so each
 * Organism lists its groups in AntibioticGroups.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Antibiotics
{
    internal class AntibioticGroupMap : LISEntityMap<AntibioticGroup>
    {
        public AntibioticGroupMap()
        {
            Property(t=>t.Code).IsRequired();

            HasMany(t => t.Organisms).WithMany(m => m.AntibioticGroups);
        }
    }
}
