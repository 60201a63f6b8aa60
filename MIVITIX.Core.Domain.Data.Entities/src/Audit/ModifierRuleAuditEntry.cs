/*
 * Audit entry for one billing modifier rule. The constructor sets LogType to ModifierRuleAudit,
 * and ModifierRuleId links the audited BillingModifierRule.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class ModifierRuleAuditEntry : AuditEntry
{
    public ModifierRuleAuditEntry()
    {
        LogType = LogType.ModifierRuleAudit;
    }

    public int ModifierRuleId { get; set; }
    public virtual BillingModifierRule ModifierRule { get; set; }
}
