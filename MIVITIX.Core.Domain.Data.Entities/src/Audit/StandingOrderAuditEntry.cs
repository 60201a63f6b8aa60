using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Audit entry for a standing order.
/// </summary>
public class StandingOrderAuditEntry : AuditEntry
{
    public StandingOrderAuditEntry()
    {
        LogType = LogType.StandingOrder;
    }

    public int StandingOrderId { get; set; }
    public virtual StandingOrder StandingOrder { get; set; }
}
