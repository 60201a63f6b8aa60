/*
 * Action log tied to one Order, with LogType fixed to Order. ToString gives the order's CodeValue,
 * or an empty string when Order or its code is null.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class OrderActionLog : ActionLog
{
    public OrderActionLog()
    {
        LogType = LogType.Order;
    }

    public int OrderId { get; set; }
    public virtual Order Order { get; set; }

    public override string ToString()
    {
        return Order?.CodeValue ?? string.Empty;
    }
}
