/*
 * Audit entry for one billing rule. The constructor fixes LogType to BillingRuleAudit, and
 * BillingRuleId links the entry to the audited BBillingRule.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class BillingRuleAuditEntry : AuditEntry
{
    public BillingRuleAuditEntry()
    {
        LogType = LogType.BillingRuleAudit;
    }

    public int BillingRuleId { get; set; }
    public virtual BBillingRule BillingRule { get; set; }
}
