/*
 * Maps OrganismGroup, joining groups and organisms many-to-many so each side lists the other,
 * through Organisms and OrganismGroups.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Organisms
{
    internal class OrganismGroupMap : LISEntityMap<OrganismGroup>
    {
        public OrganismGroupMap()
        {
            HasMany(g => g.Organisms).WithMany(o => o.OrganismGroups);
        }
    }
}
