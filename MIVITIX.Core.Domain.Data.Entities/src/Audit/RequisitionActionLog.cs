using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Action log for a requisition.
/// </summary>
public class RequisitionActionLog : ActionLog
{
    public RequisitionActionLog()
    {
        LogType = LogType.Requisition;
    }

    public int RequisitionId { get; set; }
    public virtual Requisition Requisition { get; set; }
}
