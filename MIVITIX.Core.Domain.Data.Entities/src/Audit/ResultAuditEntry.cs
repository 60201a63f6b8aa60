using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Audit entry for the result of an order test.
/// </summary>
public class ResultAuditEntry : AuditEntry
{
    public ResultAuditEntry()
    {
        LogType = LogType.Results;
    }

    public int M2MOrderTestId { get; set; }
    public virtual M2MOrderTest M2MOrderTest { get; set; }
}
