/*
 * Configures storage for PermittedDiagnosisRuleAuditEntry, placing its rows in the
 * PermittedDiagnosisRulesAuditEntries table.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
   class PermittedDiagnosisRuleAuditEntryMap : LISEntityMap<PermittedDiagnosisRuleAuditEntry>
    {
        public PermittedDiagnosisRuleAuditEntryMap()
        {
            Map(t => t.Requires(m => m.LogType).Equals(LogType.PermittedDiagnosisRules));
            // The table name uses the plural Rules while the entity name does not, so database
            // queries or scripts must use this exact spelling.
            ToTable("PermittedDiagnosisRulesAuditEntries");
        }
    }
}
