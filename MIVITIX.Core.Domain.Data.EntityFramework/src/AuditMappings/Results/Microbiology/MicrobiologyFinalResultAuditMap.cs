/*
 * Audits the microbiology final result itself: the constructor names its tracked fields, and
 * UpdateAuditEntry fills each entry's ids from the entity.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results.Microbiology
{
    public class MicrobiologyFinalResultAuditMap : AuditEntityMap<MicrobiologyFinalResult, MicrobiologyFinalResultAuditEntry>
    {
        public MicrobiologyFinalResultAuditMap()
        {
            // The formatter dereferences the parent's Order and Test, so both must be non-null
            // when it runs.
            IncludeForeignProperty(x => x.Parent, x => $"{x.Order.CodeValue} - {x.Test.Code} - {x.Test.Name}");
            Include(x => x.SlowGrowth);
            Include(x => x.RemindMeLaterFlag);
            Include(x => x.Comment);
        }

        /// <summary>
        /// A null entity leaves the entry unchanged. Without a loaded Parent, the order test id
        /// falls back to the result's own Id, so Id 42 with no Parent sets both ids to 42.
        /// </summary>
        protected override void UpdateAuditEntry(MicrobiologyFinalResult entity, ref MicrobiologyFinalResultAuditEntry auditEntry)
        {
            if (entity is null)
            {
                return;
            }

            auditEntry.MicrobiologyFinalResultId = entity.Id;
            auditEntry.M2MOrderTestId = entity.Parent?.Id ?? entity.Id;
        }
    }
}
