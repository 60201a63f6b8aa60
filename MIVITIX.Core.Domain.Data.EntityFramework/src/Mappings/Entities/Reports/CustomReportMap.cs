/*
 * Configures CustomReport so that Name and ReportTemplate are required, and optionally links the
 * report to an Employee through UserId.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Reports;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Reports;

/// <summary>
/// CustomReportMap
/// </summary>
internal class CustomReportMap : LISEntityMap<CustomReport>
{
    public CustomReportMap()
    {
        Property(m => m.Name).IsRequired();

        Property(m => m.ReportTemplate).IsRequired();

        // WithMany() has no argument, so Employee keeps no collection of reports. A null UserId
        // leaves the report with no user.
        HasOptional<Employee>(t => t.User)
            .WithMany()
            .HasForeignKey(t => t.UserId);
    }
}
