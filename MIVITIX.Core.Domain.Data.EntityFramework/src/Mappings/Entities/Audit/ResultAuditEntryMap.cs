/*
 * Configures storage for ResultAuditEntry in the ResultAuditEntries table; no navigation or
 * foreign key is configured here, unlike ResultsActionLogMap, which ties its rows to an order.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class ResultAuditEntryMap : LISEntityMap<ResultAuditEntry>
    {
        public ResultAuditEntryMap()
        {
            Map(t => t.Requires(m => m.LogType).Equals(LogType.ResultsTable));
            ToTable("ResultAuditEntries");
        }
    }
}
