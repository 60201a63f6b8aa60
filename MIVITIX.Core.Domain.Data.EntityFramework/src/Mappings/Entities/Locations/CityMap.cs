/*
 * Maps City with a required Name and a required State, whose Cities collection lists it.
 */
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Locations
{
    internal class CityMap : LISEntityMap<City>
    {
        public CityMap()
        {
            Property(c => c.Name).IsRequired();

            // StateId is non-nullable, so every city belongs to a state.
            HasRequired(c => c.State)
                .WithMany(s => s.Cities)
                .HasForeignKey(c => c.StateId);
        }
    }
}
