/*
 * Configures employees with several required identity and contact columns and a nullable
 * credentials column. Optional many-to-one links go to label preferences, city, department,
 * location and lab director. Location and lab director declare inverse collections, so those links
 * can be followed from either side. Permissions are owned children, and destinations form a
 * two-sided many-to-many set.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.LabManagement.Employees;

internal class EmployeeMap : LISEntityMap<Employee>
{
    public EmployeeMap()
    {
        Property(t => t.Code).IsRequired();
        Property(t => t.FirstName).IsRequired();
        Property(t => t.LastName).IsRequired();
        Property(t => t.Phone).IsRequired();
        Property(t => t.Position).IsRequired();
        Property(t => t.Credentials).IsOptional();
        Property(m => m.Role).IsRequired();

        // Each of the four label preference links has its own nullable key, so an employee may
        // point at four different records, some of them, or none.
        HasOptional(t => t.OrderLabelPrintingPreferences)
            .WithMany()
            .HasForeignKey(t => t.OrderLabelPrintingPreferencesId);

        HasOptional(t => t.RequisitionLabelPrintingPreferences)
            .WithMany()
            .HasForeignKey(t => t.RequisitionLabelPrintingPreferencesId);

        HasOptional(t => t.PatientLabelPrintingPreferences)
            .WithMany()
            .HasForeignKey(t => t.PatientLabelPrintingPreferencesId);

        HasOptional(t => t.ToxicologyLabelPrintingPreferences)
            .WithMany()
            .HasForeignKey(t => t.ToxicologyLabelPrintingPreferencesId);

        HasOptional(t => t.City)
            .WithMany()
            .HasForeignKey(t => t.CityId);

        HasOptional(t => t.Department)
            .WithMany()
            .HasForeignKey(t => t.DepartmentId);

        HasOptional(t => t.Location)
            .WithMany(t => t.Employees)
            .HasForeignKey(t => t.LocationId);

        HasOptional(t => t.LabDirector)
            .WithMany(t => t.LabDirectors)
            .HasForeignKey(t => t.LabDirectorId);

        // WithRequired means a permission cannot exist without its employee; no key property is
        // named here, so EF chooses the key by convention.
        HasMany(t => t.Permissions)
            .WithRequired();

        HasMany(t => t.Destinations)
            .WithMany(t => t.Employees);
    }
}
