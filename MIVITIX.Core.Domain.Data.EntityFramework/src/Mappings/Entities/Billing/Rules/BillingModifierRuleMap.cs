/*
 * Configures how Entity Framework stores a BillingModifierRule. Eleven collections are mapped
 * many-to-many, each to its own named join table, and CptCodes is mapped one-to-many through the
 * ModifierRuleId foreign key. In each many-to-many call, WithMany() has no argument, so the
 * related entities have no navigation back to the rule.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Rules;

internal class BillingModifierRuleMap : LISEntityMap<BillingModifierRule>
{
    public BillingModifierRuleMap()
    {
        // Relaciones de many to many
        HasMany(b => b.BillTypes).WithMany().Map(m =>
        {
            // Only the join table is named here, so Entity Framework's conventions choose the key
            // column names. BillingTransactionMap instead sets its key names explicitly. Renaming
            // a table here means the database table must be renamed too.
            m.ToTable("M2MBillingModifierRuleBillType");
        });

        HasMany(b => b.Payers).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRulePayer");
        });

        HasMany(b => b.Clients).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRuleClient");
            
        });

        HasMany(b => b.Patients).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRulePatient");
            
        });

        HasMany(b => b.Modifiers).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRuleModifier");
        });

        // The Combine* collections follow the same pattern as the ones above: a join table of
        // their own, with conventional key columns.
        HasMany(b => b.CombineTests).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRuleTest");
        });

        HasMany(b => b.CombineAdditionalFees).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRuleAdditionalFee");
        });

        HasMany(b => b.CombineProcedures).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRuleProcedures");
        });

        HasMany(b => b.CombineTravelFees).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRuleTravelFee");
        });

        HasMany(b => b.CombineOrganisms).WithMany().Map(m =>
        {
            m.ToTable("M2MBillingModifierRuleOrganism");
        });

        HasMany(b => b.CombineSensitivities).WithMany().Map(m =>
        {
            
            m.ToTable("M2MBillingModifierRuleSensitivity");
        });

        
      
        // The relationship is required, so every CPT code row must carry a ModifierRuleId, and
        // loading or saving it ties the row to exactly one rule.
        HasMany(x => x.CptCodes)
            .WithRequired(x => x.ModifierRule)
            .HasForeignKey(x=> x.ModifierRuleId);

    }
}
