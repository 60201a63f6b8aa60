/*
 * Maps payment posting rules to six many-to-many collections: cases, bill types, payers,
 * adjustment codes, remark codes and group codes. Each collection is stored in its own join table.
 * Every join table pairs a BillingPaymentPostingRuleId column for the rule with a column for the
 * related entity's key, and these names are set explicitly rather than left to EF's default
 * naming. Because every relationship uses WithMany() with no argument, none of the related
 * entities has a navigation back to the rule.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Rules
{
    internal class BillingPaymentPostingRuleMap : LISEntityMap<BillingPaymentPostingRule>
    {
        public BillingPaymentPostingRuleMap()
        {
            // MapLeftKey names the column holding this rule's key, and MapRightKey names the
            // column holding the related entity's key. Renaming either one changes the schema that
            // EF expects for that table.
            HasMany(r => r.Cases).WithMany().Map(m =>
            {
                m.ToTable("M2MBillingPaymentPostingRuleCase");
                m.MapLeftKey("BillingPaymentPostingRuleId");
                m.MapRightKey("CaseId");
            });
            HasMany(r => r.BillTypes).WithMany().Map(m =>
            {
                m.ToTable("M2MBillingPaymentPostingRuleBillType");
                m.MapLeftKey("BillingPaymentPostingRuleId");
                m.MapRightKey("BillTypeId");
            });
            HasMany(r => r.Payers).WithMany().Map(m =>
            {
                m.ToTable("M2MBillingPaymentPostingRulePayer");
                m.MapLeftKey("BillingPaymentPostingRuleId");
                m.MapRightKey("PayerId");
            });
            HasMany(r => r.AdjustmentCodes).WithMany().Map(m =>
            {
                m.ToTable("M2MBillingPaymentPostingRuleAdjustmentCode");
                m.MapLeftKey("BillingPaymentPostingRuleId");
                m.MapRightKey("AdjustmentCodeId");
            });
            HasMany(r => r.RemarkCodes).WithMany().Map(m =>
            {
                m.ToTable("M2MBillingPaymentPostingRuleRemarkCode");
                m.MapLeftKey("BillingPaymentPostingRuleId");
                m.MapRightKey("RemarkCodeId");
            });
            HasMany(r => r.GroupCodes).WithMany().Map(m =>
            {
                m.ToTable("M2MBillingPaymentPostingRuleGroupCode");
                m.MapLeftKey("BillingPaymentPostingRuleId");
                m.MapRightKey("GroupCodeId");
            });
        }
    }
}
