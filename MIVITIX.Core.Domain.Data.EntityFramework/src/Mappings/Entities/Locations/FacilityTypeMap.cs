/*
 * Adds no settings of its own, so FacilityType is stored with only what LISEntityMap supplies.
 */
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Locations
{
    internal class FacilityTypeMap : LISEntityMap<FacilityType>
    {
        public FacilityTypeMap()
        {
        }
    }
}
