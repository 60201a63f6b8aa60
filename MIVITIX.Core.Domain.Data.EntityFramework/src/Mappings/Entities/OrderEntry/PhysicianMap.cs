/*
 * Configures how Entity Framework stores Physician in the Physicians table: a required code and
 * names, optional address and lab-director references, and many-to-many links to clients,
 * contacts, destinations, locations and reference labs. Everything is set in the constructor, on
 * top of the LISEntityMap base.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry;

internal class PhysicianMap : LISEntityMap<Physician>
{
    public PhysicianMap()
    {
        // Required strings map to NOT NULL columns, and EF validation fails at SaveChanges when
        // one is null.
        Property(t => t.Code).IsRequired();
        Property(t => t.FirstName).IsRequired();
        Property(t => t.LastName).IsRequired();

        ToTable("Physicians");

        // Each address part is optional, so its foreign key column is nullable.
        HasOptional(t => t.Country).WithMany()
            .HasForeignKey(t => t.CountryId);
        HasOptional(t => t.State).WithMany()
            .HasForeignKey(t => t.StateId);
        HasOptional(t => t.City).WithMany()
            .HasForeignKey(t => t.CityId);
        HasOptional(t => t.ZipCode).WithMany()
            .HasForeignKey(t => t.ZipCodeId);

        HasOptional(t => t.LabDirector).WithMany(t => t.LabDirectorPhysicians)
            .HasForeignKey(t => t.LabDirectorId);
        HasOptional(t => t.LabDirectorRL).WithMany(t => t.LabDirectorPhysicians)
            .HasForeignKey(t => t.LabDirectorRLId);

        HasMany(t => t.Clients)
            .WithMany(t => t.Physicians);

        // Contacts has no inverse navigation, so this join table is reached only from the
        // physician side.
        HasMany(t => t.Contacts)
            .WithMany();

        HasMany(t => t.Destinations)
            .WithMany(t => t.Physicians);

        HasMany(t => t.Locations)
            .WithMany(t => t.Physicians);

        HasMany(t => t.ReferenceLaboratories)
            .WithMany(t => t.Physicians);
    }
}
