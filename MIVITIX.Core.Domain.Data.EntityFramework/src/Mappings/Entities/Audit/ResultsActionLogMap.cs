/*
 * Configures ResultsActionLog storage in the ResultsActionLogs table and ties each log to one
 * Order.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    class ResultsActionLogMap : LISEntityMap<ResultsActionLog>
    {
        public ResultsActionLogMap()
        {
            this.Map(t => t.Requires(m => m.LogType).Equals(LogType.ResultsTable));
            this.ToTable("ResultsActionLogs");

            // The log belongs to an Order, not to a result entity; OrderId is required and
            // Order.ResultsActionLogs is the inverse collection.
            this.HasRequired(t => t.Order).WithMany(m => m.ResultsActionLogs).HasForeignKey(t => t.OrderId);
        }
    }
}
