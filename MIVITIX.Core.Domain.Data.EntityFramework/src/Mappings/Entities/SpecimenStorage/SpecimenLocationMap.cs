/*
 * Registers SpecimenLocation with no settings of its own, which leaves its mapping to the base map
 * and conventions.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.SpecimenStorage
{
    using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;

    internal class SpecimenLocationMap : LISEntityMap<SpecimenLocation>
    {
        public SpecimenLocationMap()
        {
        }
    }
}
