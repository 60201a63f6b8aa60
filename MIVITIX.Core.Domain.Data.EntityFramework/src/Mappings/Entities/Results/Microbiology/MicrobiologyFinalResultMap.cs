/*
 * Maps MicrobiologyFinalResult as the dependent end of a one-to-one with Parent: every final
 * result needs a parent, a parent may have none, and deleting the parent deletes its final result.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology
{
    class MicrobiologyFinalResultMap : LISEntityMap<MicrobiologyFinalResult>
    {
        public MicrobiologyFinalResultMap()
        {
            // In Entity Framework 6 a required-to-optional pair shares the key, so the result's
            // primary key also serves as its foreign key to Parent.
            this.HasRequired(t => t.Parent).WithOptional(m => m.MicrobiologyFinalResult).WillCascadeOnDelete(true);
        }
    }
}
