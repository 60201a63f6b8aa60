using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Audit entry for a test.
/// </summary>
public class TestAuditEntry : AuditEntry
{
    public TestAuditEntry()
    {
        LogType = LogType.Test;
    }

    public int TestId { get; set; }
    public virtual Test Test { get; set; }
}
