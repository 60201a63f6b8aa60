/*
 * Configures how clients are stored: four required text columns, a required zip code, optional
 * alternate-address and billing links, one-to-many peers and orders, and many-to-many tests and
 * destinations. Only the ResultEntryTests join table is named here; the other many-to-many tables
 * take EF's default names.
 */
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Integrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.Clients;

internal class ClientMap : LISEntityMap<Client>
{
    public ClientMap()
    {
        Property(t => t.Code)
            .IsRequired();

        Property(t => t.Name)
            .IsRequired();

        Property(t => t.Address)
            .IsRequired();

        Property(t => t.Phone)
            .IsRequired();

        HasRequired(t => t.ZipCode)
            .WithMany()
            .HasForeignKey(t => t.ZipCodeId);

        // The Other* links are optional and one-way: their foreign keys may be null, and the
        // target types get no collection of clients.
        HasOptional(t => t.OtherCountry)
            .WithMany()
            .HasForeignKey(t => t.OtherCountryId);

        HasOptional(t => t.OtherState)
            .WithMany()
            .HasForeignKey(t => t.OtherStateId);

        HasOptional(t => t.OtherCity)
            .WithMany()
            .HasForeignKey(t => t.OtherCityId);

        HasOptional(t => t.OtherZipCode)
            .WithMany()
            .HasForeignKey(t => t.OtherZipCodeId);

        HasOptional(t => t.Physician)
            .WithMany()
            .HasForeignKey(t => t.PhysicianId);

        HasOptional(t => t.BillTo)
            .WithMany()
            .HasForeignKey(t => t.BillToId);


        HasMany(c => c.IntegrationPeers)
            .WithRequired(m => m.Client)
            .HasForeignKey(m => m.ClientId);

        // With no Map call, EF builds this join table and its key columns by convention.
        HasMany(c => c.Destinations)
            .WithMany(d => d.Clients);

        HasMany(c => c.CommonlyUsedTests)
            .WithMany(d => d.ClientsThatUseItCommonly);

        HasMany(c => c.ConfidentialTests)
            .WithMany(d => d.ConfidentialClients);

        // Cascade delete is turned off, so deleting a client that still has orders fails on the
        // foreign key instead of removing those orders.
        HasMany(x => x.Orders)
            .WithRequired(x => x.PatientClient)
            .HasForeignKey(x => x.PatientClientId)
            .WillCascadeOnDelete(false);

        HasMany(c => c.ResultEntryTests)
            .WithMany(d => d.ResultEntryClients)
            .Map(x =>
            {
                x.ToTable("M2MClientResultEntryTests");
            });
    }
}
