/*
 * Maps M2MProcedureM2MOrderTest, which pairs one Procedure with one M2MOrderTest. ProcedureId and
 * M2MOrderTestId are required and both sides list these rows; EmployeeId is optional, so a row may
 * name no employee.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Procedures
{
    internal class M2MProcedureM2MOrderTestMap : LISEntityMap<M2MProcedureM2MOrderTest>
    {
        public M2MProcedureM2MOrderTestMap()
        {
            HasRequired(t => t.Procedure).WithMany(m => m.M2MProcedureM2MOrderTests).HasForeignKey(t => t.ProcedureId);
            HasRequired(t => t.M2MOrderTest).WithMany(m => m.M2MProcedureM2MOrderTests).HasForeignKey(t => t.M2MOrderTestId);
            HasOptional(t => t.Employee).WithMany().HasForeignKey(t => t.EmployeeId);
        }
    }
}
