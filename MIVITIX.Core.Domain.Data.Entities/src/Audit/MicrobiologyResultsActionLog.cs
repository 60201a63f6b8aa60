/*
 * Action log tied to one Order by OrderId, with LogType fixed to MicrobiologyResults in the
 * constructor.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class MicrobiologyResultsActionLog : ActionLog
{
    public MicrobiologyResultsActionLog()
    {
        LogType = LogType.MicrobiologyResults;
    }

    public int OrderId { get; set; }
    public virtual Order Order { get; set; }

    /// <summary>
    /// Returns the order's CodeValue, or an empty string when Order is not loaded or has a null
    /// code, so callers never get null.
    /// </summary>
    public override string ToString()
    {
        if (Order != null)
        {
            return Order.CodeValue ?? string.Empty;
        }
        return string.Empty;
    }
}
