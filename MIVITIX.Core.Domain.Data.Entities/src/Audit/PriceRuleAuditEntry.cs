using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

/// <summary>
/// Audit entry for a price rule.
/// </summary>
public class PriceRuleAuditEntry : AuditEntry
{
    public PriceRuleAuditEntry()
    {
        LogType = LogType.PriceRules;
    }

    public int PriceRuleId { get; set; }
    public virtual BillingPriceRule PriceRule { get; set; }
}
