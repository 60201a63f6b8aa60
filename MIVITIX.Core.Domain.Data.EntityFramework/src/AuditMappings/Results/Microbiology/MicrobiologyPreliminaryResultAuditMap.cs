/*
 * Audits the microbiology preliminary result itself: the constructor tracks the parent and
 * Comment, and UpdateAuditEntry copies ids from the entity into each entry.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Results.Microbiology
{
    public class MicrobiologyPreliminaryResultAuditMap : AuditEntityMap<MicrobiologyPreliminaryResult, MicrobiologyPreliminaryResultAuditEntry>
    {
        public MicrobiologyPreliminaryResultAuditMap()
        {
            IncludeForeignProperty(x => x.Parent, x => $"{x.Order.CodeValue} - {x.Test.Code} - {x.Test.Name}");
            Include(x => x.Comment);
        }

        /// <summary>
        /// Does nothing for a null entity. Without a loaded Parent, the order test id falls back to
        /// the entity's own Id.
        /// </summary>
        protected override void UpdateAuditEntry(MicrobiologyPreliminaryResult entity, ref MicrobiologyPreliminaryResultAuditEntry auditEntry)
        {
            if (entity is null)
            {
                return;
            }

            auditEntry.MicrobiologyPreliminaryResultId = entity.Id;
            auditEntry.M2MOrderTestId = entity.Parent?.Id ?? entity.Id;
        }
    }
}
