/*
 * Audit entry for one panel billing rule. The constructor fixes LogType to PanelBillingRuleAudit,
 * and PanelBillingRuleId names the audited rule.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class PanelBillingRuleAuditEntry : AuditEntry
{
    public PanelBillingRuleAuditEntry()
    {
        LogType = LogType.PanelBillingRuleAudit;
    }

    public int PanelBillingRuleId { get; set; }
    public virtual PanelBillingRule PanelBillingRule { get; set; }
}
