/*
 * Maps BillingRuleAuditEntry to its own BillingRulesAuditEntries table.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class BillingRuleAuditEntryMap : LISEntityMap<BillingRuleAuditEntry>
    {
        public BillingRuleAuditEntryMap()
        {
            // Map returns the entity configuration, so the ToTable chained after the block sets
            // this type's table; the block itself names LogType.BillingRuleLogType.
            this.Map(t =>
                     {
                         t.Requires(m => m.LogType).Equals(LogType.BillingRuleLogType);
                     }).ToTable("BillingRulesAuditEntries");
        }
    }
}
