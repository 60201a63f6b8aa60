using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Audit entry for a permitted diagnosis rule.
/// </summary>
public class PermittedDiagnosisRuleAuditEntry : AuditEntry
{
    public PermittedDiagnosisRuleAuditEntry()
    {
        LogType = LogType.PermittedDiagnosisRules;
    }

    public int PermittedDiagnosisId { get; set; }
    public virtual BillingPermittedDiagnosis PermittedDiagnosis { get; set; }
}
