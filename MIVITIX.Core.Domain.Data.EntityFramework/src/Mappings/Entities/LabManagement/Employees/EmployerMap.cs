/*
 * Maps employers much like attorneys: a required code and long name, optional links to country,
 * state, city and zip code, and many-to-many sets of destinations and contacts.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.LabManagement.Employees;

internal class EmployerMap : LISEntityMap<Employer>
{
    public EmployerMap()
    {
        Property(t => t.Code).IsRequired();
        Property(t => t.LongName).IsRequired();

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

        // Destinations name an Employers collection, so this link is visible from both sides;
        // contacts use WithMany() and can be reached only from the employer.
        HasMany(t => t.Destinations)
            .WithMany(t => t.Employers);

        HasMany(t => t.Contacts)
            .WithMany();
    }
}
