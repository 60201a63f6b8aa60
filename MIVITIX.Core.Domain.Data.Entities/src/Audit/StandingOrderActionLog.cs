using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Action log for a standing order.
/// </summary>
public class StandingOrderActionLog : ActionLog
{
    public StandingOrderActionLog()
    {
        LogType = LogType.StandingOrder;
    }

    public int StandingOrderId { get; set; }
    public virtual StandingOrder StandingOrder { get; set; }
}
