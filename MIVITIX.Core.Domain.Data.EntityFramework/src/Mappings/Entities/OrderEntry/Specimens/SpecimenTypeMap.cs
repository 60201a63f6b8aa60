/*
 * Makes Code and Name required, so their columns are NOT NULL and a specimen type with either null
 * is not saved.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Specimens
{
    internal class SpecimenTypeMap : LISEntityMap<SpecimenType>
    {
        public SpecimenTypeMap()
        {
            Property(t => t.Code).IsRequired();
            Property(t => t.Name).IsRequired();
        }
    }
}
