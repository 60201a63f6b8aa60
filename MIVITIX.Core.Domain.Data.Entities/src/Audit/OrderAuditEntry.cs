/*
 * Audit entry bound to one Order through OrderId, with LogType set to Order in the constructor.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class OrderAuditEntry : AuditEntry
{
    public OrderAuditEntry()
    {
        LogType = LogType.Order;
    }

    public int OrderId { get; set; }
    public virtual Order Order { get; set; }
}
