/*
 * Maps price rules to bill types, payers, clients and patients, each through its own join table
 * with default key column names.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Rules
{
    internal class BillingPriceRuleMap : LISEntityMap<BillingPriceRule>
    {
        public BillingPriceRuleMap()
        {
            HasMany(b => b.BillTypes).WithMany().Map(m => { m.ToTable("M2MBillingPriceRuleBillType"); });
            HasMany(b => b.Payers).WithMany().Map(m => { m.ToTable("M2MBillingPriceRulePayer"); });
            // Only clients get a back-reference here: their PriceRules collection reads this same
            // join table from the client side.
            HasMany(b => b.Clients).WithMany(t => t.PriceRules).Map(m => { m.ToTable("M2MBillingPriceRuleClient"); });
            HasMany(b => b.Patients).WithMany().Map(m => { m.ToTable("M2MBillingPriceRulePatient"); });
        }
    }
}
