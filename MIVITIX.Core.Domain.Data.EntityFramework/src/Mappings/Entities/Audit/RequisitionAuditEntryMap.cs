/*
 * Configures storage for RequisitionAuditEntry, mapping it to the RequisitionAuditEntries table
 * with no relationships declared, so this configuration enforces no foreign key to a requisition.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class RequisitionAuditEntryMap : LISEntityMap<RequisitionAuditEntry>
    {
        public RequisitionAuditEntryMap()
        {
            Map(t => t.Requires(m => m.LogType).Equals(LogType.RequisitionsTable));
            ToTable("RequisitionAuditEntries");
        }
    }
}
