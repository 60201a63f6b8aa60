/*
 * Registers DeltaCheck with the LISEntityMap base and adds no configuration of its own.
 */
using MIVITIX.Core.Domain.Data.Entities.Results;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results
{
    class DeltaCheckMap : LISEntityMap<DeltaCheck>
    {
        public DeltaCheckMap()
        {

        }
    }
}
