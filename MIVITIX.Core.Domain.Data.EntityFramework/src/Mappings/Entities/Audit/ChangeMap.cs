/*
 * Maps Change to the Changes table and requires every change to point at one ActionLog through
 * ActionLogId, listed on the log's Changes collection.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class ChangeMap : LISEntityMap<Change>
    {
        public ChangeMap()
        {
            this.ToTable("Changes");
            this.HasRequired(t => t.ActionLog).WithMany(m => m.Changes).HasForeignKey(t => t.ActionLogId);
        }
    }
}
