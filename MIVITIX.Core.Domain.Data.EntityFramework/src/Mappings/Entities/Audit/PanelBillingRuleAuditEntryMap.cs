/*
 * Maps PanelBillingRuleAuditEntry to the PanelBillingRulesAuditEntries table, apart from the
 * BillingRulesAuditEntries table used for plain billing rule entries; its Map block names
 * LogType.PanelBillingRuleLogType.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class PanelBillingRuleAuditEntryMap : LISEntityMap<PanelBillingRuleAuditEntry>
    {
        public PanelBillingRuleAuditEntryMap()
        {
            this.Map(t =>
                     {
                         t.Requires(m => m.LogType).Equals(LogType.PanelBillingRuleLogType);
                     }).ToTable("PanelBillingRulesAuditEntries");
        }
    }
}
