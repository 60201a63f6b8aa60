/*
 * Maps Antibiotic with a non-null Code and a many-to-many link to Groups, whose Antibiotics
 * collection forms the other end.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Antibiotics
{
    internal class AntibioticMap : LISEntityMap<Antibiotic>
    {
        public AntibioticMap()
        {
            Property(t=>t.Code).IsRequired();

            HasMany(t => t.Groups).WithMany(m => m.Antibiotics);
        }
    }
}
