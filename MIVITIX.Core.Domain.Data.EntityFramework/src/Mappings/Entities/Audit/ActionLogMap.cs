/*
 * Maps ActionLog rows to the ActionLogs table and links them to employees.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class ActionLogMap : LISEntityMap<ActionLog>
    {
        public ActionLogMap()
        {
            this.ToTable("ActionLogs");

            // This link is optional, so EmployeeId may be null and a log can be saved with no
            // employee; the employee reaches its logs through ActionLogs.
            this.HasOptional(t => t.Employee).WithMany(m => m.ActionLogs).HasForeignKey(t => t.EmployeeId);
        }
    }
}
