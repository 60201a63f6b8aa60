/*
 * Maps OrderActionLog to the OrderActionLogs table and makes each log belong to one Order.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class OrderActionLogMap : LISEntityMap<OrderActionLog>
    {
        public OrderActionLogMap()
        {
            this.Map(t =>
                     {
                         t.Requires(m => m.LogType).Equals(LogType.OrdersAddLogType);
                     }).ToTable("OrderActionLogs");
            // Required link: OrderId can't be null, and the Order lists these logs in
            // OrderActionLogs.
            this.HasRequired(t => t.Order).WithMany(m => m.OrderActionLogs).HasForeignKey(t => t.OrderId);
        }
    }
}
