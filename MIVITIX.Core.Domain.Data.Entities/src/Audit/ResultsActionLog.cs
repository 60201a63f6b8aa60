using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Action log for result changes on an order.
/// </summary>
public class ResultsActionLog : ActionLog
{
    public ResultsActionLog()
    {
        LogType = LogType.Results;
    }

    public int OrderId { get; set; }
    public virtual Order Order { get; set; }
}
