/*
 * Configures storage for PriceRuleAuditEntry, placing its rows in the PriceRulesAuditEntries
 * table; no relationships or column rules are declared here, so those come from LISEntityMap and
 * conventions.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
   class PriceRuleAuditEntryMap : LISEntityMap<PriceRuleAuditEntry>
    {
        public PriceRuleAuditEntryMap()
        {
            Map(t => t.Requires(m => m.LogType).Equals(LogType.PriceRules));
            ToTable("PriceRulesAuditEntries");
        }
    }
}
