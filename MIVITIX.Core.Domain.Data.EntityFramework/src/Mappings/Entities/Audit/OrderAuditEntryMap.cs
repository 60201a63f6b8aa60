/*
 * Maps OrderAuditEntry to the OrderAuditEntries table; its Map block names
 * LogType.OrdersUpdateLogType, while order action logs use OrdersAddLogType.
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity.ModelConfiguration;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
    internal class OrderAuditEntryMap : LISEntityMap<OrderAuditEntry>
    {
        public OrderAuditEntryMap()
        {
            this.Map(t =>
                     {
                         t.Requires(m => m.LogType).Equals(LogType.OrdersUpdateLogType);
                     }).ToTable("OrderAuditEntries");
        }
    }
}
