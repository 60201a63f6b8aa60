/*
 * Maps panel billing rules to tests, bill types, payers, clients and patients through five join
 * tables. None of these related entities has a navigation back to the rule.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Rules
{
    internal class PanelBillingRuleMap : LISEntityMap<PanelBillingRule>
    {
        public PanelBillingRuleMap()
        {
            HasMany(b => b.Test).WithMany().Map(m => { m.ToTable("M2MPanelBillingRuleTest"); });
            HasMany(b => b.BillTypes).WithMany().Map(m => { m.ToTable("M2MPanelBillingRuleBillType"); });
            HasMany(b => b.Payers).WithMany().Map(m => { m.ToTable("M2MPanelBillingRulePayer"); });
            // Unlike BillingPriceRuleMap, clients have no inverse collection here, so this join
            // table is separate from M2MBillingPriceRuleClient.
            HasMany(b => b.Clients).WithMany().Map(m => { m.ToTable("M2MPanelBillingRuleClient"); });
            HasMany(b => b.Patients).WithMany().Map(m => { m.ToTable("M2MPanelBillingRulePatient"); });
        }
    }
}
