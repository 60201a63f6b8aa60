/*
 * Configures how Location is stored: Code and Name are required, four address parts are optional,
 * and two many-to-many lists hang off each location.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.Locations;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.LabManagement
{
    internal class LocationMap : LISEntityMap<Location>
    {
        public LocationMap()
        {
            Property(t => t.Code).IsRequired();
            Property(t => t.Name).IsRequired();

            // Country, State, City and ZipCode each get their own nullable key, and this mapping
            // does not tie them to one another.
            HasOptional(t => t.Country)
                .WithMany()
                .HasForeignKey(t => t.CountryId);

            HasOptional(t => t.State)
                .WithMany()
                .HasForeignKey(t => t.StateId);

            HasOptional(t => t.City)
                .WithMany()
                .HasForeignKey(t => t.CityId);

            HasOptional(t => t.ZipCode)
                .WithMany()
                .HasForeignKey(t => t.ZipCodeId);

            // Destinations and Contacts each use their own join table, with no navigation back to
            // the location.
            HasMany(t => t.Destinations)
                .WithMany();

            HasMany(t => t.Contacts)
                .WithMany();
        }
    }
}
