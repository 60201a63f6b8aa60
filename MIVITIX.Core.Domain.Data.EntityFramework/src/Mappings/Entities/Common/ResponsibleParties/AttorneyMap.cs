/*
 * Maps attorneys with a required code and both names. The four address parts link optionally to
 * location lookups, and contacts and destinations are many-to-many sets.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.ResponsibleParties;

internal class AttorneyMap : LISEntityMap<Attorney>
{
    public AttorneyMap()
    {
        Property(t => t.Code).IsRequired();
        Property(t => t.FirstName).IsRequired();
        Property(t => t.LastName).IsRequired();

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

        // WithMany() without an argument makes these links one-directional, and neither side has a
        // key column, so EF keeps each one in a join table it generates.
        HasMany(t => t.Contacts)
            .WithMany();

        HasMany(t => t.Destinations)
            .WithMany();
    }
}
