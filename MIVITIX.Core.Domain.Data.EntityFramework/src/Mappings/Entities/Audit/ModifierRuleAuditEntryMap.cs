/*
 * Maps ModifierRuleAuditEntry to the ModifierRulesAuditEntries table, with a Map block naming
 * LogType.ModifierRuleLogType; ToTable is chained onto the configuration that Map returns.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class ModifierRuleAuditEntryMap : LISEntityMap<ModifierRuleAuditEntry>
    {
        public ModifierRuleAuditEntryMap()
        {
            this.Map(t =>
                     {
                         t.Requires(m => m.LogType).Equals(LogType.ModifierRuleLogType);
                     }).ToTable("ModifierRulesAuditEntries");
        }
    }
}
