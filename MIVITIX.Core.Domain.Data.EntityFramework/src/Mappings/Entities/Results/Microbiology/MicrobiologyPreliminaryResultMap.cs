/*
 * Maps MicrobiologyPreliminaryResult as the dependent end of a one-to-one with Parent: each
 * preliminary result needs a parent, a parent may lack one, and deleting the parent removes it.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology
{
    class MicrobiologyPreliminaryResultMap : LISEntityMap<MicrobiologyPreliminaryResult>
    {
        public MicrobiologyPreliminaryResultMap()
        {
            // Cascade delete is on, so removing the parent row also removes this result row.
            this.HasRequired(t => t.Parent).WithOptional(m => m.MicrobiologyPreliminaryResult).WillCascadeOnDelete(true);
        }
    }
}
