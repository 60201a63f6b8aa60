/*
 * Ties each UserCustomLayout to an Employee through a required UserId. Employee has no collection
 * of layouts, so the link can be navigated only from the layout.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Reports;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Reports;

/// <summary>
/// UserCustomLayoutMap
/// </summary>
internal class UserCustomLayoutMap : LISEntityMap<UserCustomLayout>
{
    public UserCustomLayoutMap()
    {
        HasRequired<Employee>(t => t.User)
            .WithMany()
            .HasForeignKey(t => t.UserId);
    }
}
