/*
 * Charge subtype tied to one BBillingRule through BillingRuleId, on top of Charge's order and
 * pricing fields.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class BillingRuleCharge : Charge
{
    public virtual BBillingRule BillingRule { get; set; }
    public int BillingRuleId { get; set; }


}
