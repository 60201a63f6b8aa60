/*
 * Configures how Department is stored: Code and Name are required, Location is optional, and a
 * department can have many Contacts.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.LabManagement;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.LabManagement
{
    internal class DepartmentMap : LISEntityMap<Department>
    {
        public DepartmentMap()
        {
            Property(t => t.Code).IsRequired();
            Property(t => t.Name).IsRequired();

            // LocationId is nullable, so a department may have no location.
            HasOptional(t => t.Location)
                .WithMany(e => e.Departments)
                .HasForeignKey(t => t.LocationId);

            // Stored in a join table, and contacts have no link back to departments.
            HasMany(t => t.Contacts)
                .WithMany();
        }
    }
}
