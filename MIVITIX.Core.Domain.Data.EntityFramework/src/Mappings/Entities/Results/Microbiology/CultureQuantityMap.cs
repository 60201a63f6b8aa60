/*
 * Registers CultureQuantity with the LISEntityMap base and adds no further configuration, so only
 * what that base sets applies.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology
{
    class CultureQuantityMap : LISEntityMap<CultureQuantity>
    {
        public CultureQuantityMap()
        {

        }
    }
}
