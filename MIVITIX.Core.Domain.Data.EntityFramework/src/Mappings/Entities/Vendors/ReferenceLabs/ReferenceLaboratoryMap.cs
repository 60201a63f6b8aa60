/*
 * Configures ReferenceLaboratory with a required Code and Name, optional country, state, city and
 * zip code lookups through their own keys, at most one export and one import configuration, and
 * one-way many-to-many contacts and destinations.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.ReferenceLabs
{
    using MIVITIX.Core.Domain.Data.Entities.Locations;
    using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
    using global::System.Data.Entity.ModelConfiguration;

    internal class ReferenceLaboratoryMap : LISEntityMap<ReferenceLaboratory>
    {
        public ReferenceLaboratoryMap()
        {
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

            // Each configuration is the dependent side and takes the laboratory's key as its own
            // ReferenceLabId, so it cannot exist without the laboratory.
            HasOptional(m => m.ExportConfiguration)
                .WithRequired(m => m.ReferenceLab);

            HasOptional(m => m.ImportConfiguration)
                .WithRequired(m => m.ReferenceLab);

            this.Property(t => t.Code).IsRequired();
            this.Property(t => t.Name).IsRequired();

            // Many-to-many relationships

            HasMany(t => t.Contacts).WithMany();
            HasMany(t => t.Destinations).WithMany();
        }
    }
}
