/*
 * Ties each ChangeDetailEntry to the ChangeEntry that owns it, which lists its details in Changes.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class ChangeDetailEntryMap : LISEntityMap<ChangeDetailEntry>
    {
        public ChangeDetailEntryMap()
        {
            // Required link: ChangeEntryId must name an existing ChangeEntry.
            this.HasRequired(t => t.ChangeEntry).WithMany(m => m.Changes).HasForeignKey(t => t.ChangeEntryId);
        }
    }
}
