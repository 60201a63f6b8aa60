/*
 * Maps Finding with a non-null Code and a many-to-many link to Tests, each of which lists its
 * findings in Findings.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Findings
{
    internal class FindingMap : LISEntityMap<Finding>
    {
        public FindingMap()
        {
            Property(t => t.Code).IsRequired();
            
            HasMany(t => t.Tests).WithMany(m => m.Findings);
        }
    }
}
