/*
 * Maps Procedure with non-null Code and Name, and a many-to-many link to Tests in which each Test
 * lists its procedures in AllowedProcedures.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Procedures
{
    internal class ProcedureMap : LISEntityMap<Procedure>
    {
        public ProcedureMap()
        {
            Property(t => t.Code).IsRequired();
            Property(t => t.Name).IsRequired();

            HasMany(t => t.Tests).WithMany(m => m.AllowedProcedures);
        }
    }
}
