/*
 * Configures StandingOrderActionLog storage in the StandingOrderActionLogs table and binds each
 * log to one standing order.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
     class StandingOrderActionLogMap : LISEntityMap<StandingOrderActionLog>
    {
        public StandingOrderActionLogMap()
        {
            this.Map(t => t.Requires(m => m.LogType).Equals(LogType.StandingOrdersTable));
            this.ToTable("StandingOrderActionLogs");

            // StandingOrderId is required, so a log cannot be saved without its standing order;
            // the inverse collection is StandingOrder.StandingOrderActionLogs, whose name differs
            // from the ActionLogs used on Patient and Requisition.
            this.HasRequired(t => t.StandingOrder).WithMany(m => m.StandingOrderActionLogs).HasForeignKey(t => t.StandingOrderId);
        }
    }
}
