using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Audit entry for a requisition.
/// </summary>
public class RequisitionAuditEntry : AuditEntry
{
    public RequisitionAuditEntry()
    {
        LogType = LogType.Requisition;
    }

    public int RequisitionId { get; set; }
    public virtual Requisition Requisition { get; set; }
}
