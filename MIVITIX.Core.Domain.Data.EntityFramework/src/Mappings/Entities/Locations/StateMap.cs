/*
 * Maps State with a required Name and a required Country; cities attach to states through CityMap.
 */
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Locations
{
    internal class StateMap : LISEntityMap<State>
    {
        public StateMap()
        {
            Property(s => s.Name).IsRequired();

            // CountryId is non-nullable.
            HasRequired(s => s.Country)
                .WithMany(c => c.States)
                .HasForeignKey(s => s.CountryId);
        }
    }
}
