/*
 * Maps contacts. Code and the two name fields are required, the address parts are optional
 * lookups, a contact may have a lab director, and many-to-many links tie contacts to several kinds
 * of parties, each naming the other side's Contacts collection.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.ResponsibleParties
{
    // ReSharper disable once UnusedType.Global
    internal class ContactMap :
   LISEntityMap<Contact>
    {
        public ContactMap() : base()
        {

            // Properties
            this.Property(c => c.Code).IsRequired();
            // Both names are required, so a contact cannot be saved with either one left null.
            this.Property(c => c.LastName).IsRequired();
            this.Property(c => c.FirstName).IsRequired();

            // Relationships
            this.HasOptional(c => c.Country)
                .WithMany()
                .HasForeignKey(c => c.CountryId);
            // Country, state, city and zip code are independent optional lookups, and this mapping
            // adds no rule that they agree with one another.
            this.HasOptional(c => c.State)
                .WithMany()
                .HasForeignKey(c => c.StateId);
            this.HasOptional(c => c.City)
                .WithMany()
                .HasForeignKey(c => c.CityId);
            this.HasOptional(c => c.ZipCode)
                .WithMany()
                .HasForeignKey(c => c.ZipCodeId);
            // Unlike the address lookups, this link has an inverse, LabDirectorContacts, so the
            // lab director side can list these contacts.
            this.HasOptional(c => c.LabDirector)
                .WithMany(l => l.LabDirectorContacts)
                .HasForeignKey(c => c.LabDirectorId);
            // Every many-to-many below names the Contacts collection on the other entity, so each
            // pair shares a single join table.
            this.HasMany(c => c.Destinations)
                .WithMany(d => d.Contacts);
            this.HasMany(c => c.Attorneys)
                .WithMany(d => d.Contacts);
            this.HasMany(c => c.Employers)
                .WithMany(d => d.Contacts);
            this.HasMany(c => c.Physicians)
                .WithMany(d => d.Contacts);
            this.HasMany(c => c.Salesmen)
                .WithMany(d => d.Contacts);
            this.HasMany(c => c.ReferenceLaboratories)
                .WithMany(d => d.Contacts);
            this.HasMany(c => c.Locations)
                .WithMany(d => d.Contacts);
            this.HasMany(c => c.Departments)
                .WithMany(d => d.Contacts);
            this.HasMany(c => c.Clients)
                .WithMany(d => d.Contacts);
        }
    }
}
