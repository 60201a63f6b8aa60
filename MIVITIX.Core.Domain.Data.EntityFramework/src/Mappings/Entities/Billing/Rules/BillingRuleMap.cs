/*
 * Maps BBillingRule to its tests through the M2MBillingRuleTest join table; tests have no
 * navigation back, and key column names follow EF defaults.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Rules
{
    internal class BillingRuleMap : LISEntityMap<BBillingRule>
    {
        public BillingRuleMap()
        {
            HasMany(b => b.Tests).WithMany().Map(m => { m.ToTable("M2MBillingRuleTest"); });
        }
    }
}
