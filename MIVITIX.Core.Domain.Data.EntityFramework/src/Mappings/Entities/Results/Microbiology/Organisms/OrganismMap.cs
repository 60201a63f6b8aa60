/*
 * Maps Organism, requiring Code and Name to be non-null; its links are set up in the group and
 * result maps.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Organisms
{
    internal class OrganismMap : LISEntityMap<Organism>
    {
        public OrganismMap()
        {
            Property(o => o.Code).IsRequired();
            Property(o => o.Name).IsRequired();
        }
    }
}
