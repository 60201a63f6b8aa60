/*
 * Maps Country with a required ISOCode and Name; its States are configured from the State side in
 * StateMap.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.Locations;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Locations
{
    internal class CountryMap : LISEntityMap<Country>
    {
        public CountryMap()
        {
            Property(c => c.ISOCode).IsRequired();
            Property(c => c.Name).IsRequired();
        }
    }
}
