/*
 * Configures how Salesman is stored: Code, FirstName and LastName are required, BirthDate is
 * optional, the four address parts are optional, and Contacts and Destinations are many-to-many.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.Locations;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.LabManagement.Salesmen
{
    internal class SalesRepresentativeMap : LISEntityMap<Salesman>
    {
        public SalesRepresentativeMap()
        {
            Property(t => t.Code).IsRequired();
            Property(t => t.FirstName).IsRequired();
            Property(t => t.LastName).IsRequired();
            Property(s => s.BirthDate).IsOptional();

            // Each address part is an independent nullable key, as in the Location mapping, so a
            // salesman can be saved with any of them missing.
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

            // Contacts and Destinations each get their own join table, separate from the ones the
            // Location and Department mappings create.
            HasMany(s => s.Contacts)
                .WithMany();

            HasMany(s => s.Destinations)
                .WithMany();
        }
    }
}
