using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit.MicrobiologyResults;

/// <summary>
/// Audit entry for the microbiology results of an order test (its sources, collection sites,
/// procedures, ...); the final and preliminary result entries derive from it, and
/// MicrobiologyLogType tells which one a row is.
/// </summary>
public class MicrobiologyResultAuditEntry : AuditEntry
{
    public MicrobiologyResultAuditEntry()
    {
        LogType = LogType.MicrobiologyResult;
    }

    public MicrobiologyLogType MicrobiologyLogType { get; set; }

    public int? M2MOrderTestId { get; set; }
    public virtual M2MOrderTest M2MOrderTest { get; set; }
}

/// <summary>
/// Audit entry for a microbiology final result.
/// </summary>
public class MicrobiologyFinalResultAuditEntry : MicrobiologyResultAuditEntry
{
    public MicrobiologyFinalResultAuditEntry()
    {
        MicrobiologyLogType = MicrobiologyLogType.FinalResult;
    }

    public int MicrobiologyFinalResultId { get; set; }
    public virtual MicrobiologyFinalResult MicrobiologyFinalResult { get; set; }
}

/// <summary>
/// Audit entry for a microbiology preliminary result.
/// </summary>
public class MicrobiologyPreliminaryResultAuditEntry : MicrobiologyResultAuditEntry
{
    public MicrobiologyPreliminaryResultAuditEntry()
    {
        MicrobiologyLogType = MicrobiologyLogType.PreliminaryResult;
    }

    public int MicrobiologyPreliminaryResultId { get; set; }
    public virtual MicrobiologyPreliminaryResult MicrobiologyPreliminaryResult { get; set; }
}
