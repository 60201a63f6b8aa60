/*
 * Makes each ChangeEntry belong to exactly one AuditEntry through AuditEntryId, with the
 * AuditEntry listing them in Changes, one level above ChangeDetailEntry.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class ChangeEntryMap : LISEntityMap<ChangeEntry>
    {
        public ChangeEntryMap()
        {
            this.HasRequired(t => t.AuditEntry).WithMany(m => m.Changes).HasForeignKey(t => t.AuditEntryId);
        }
    }
}
