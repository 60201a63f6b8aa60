/*
 * Configures how the Entity Framework model stores PricingRule: a required BillableType, ten
 * optional links to other entities, and a database-computed ItemDescription. Each link uses a
 * nullable foreign key, and the linked entity lists its rules in its own PricingRules collection,
 * so one rule can point at any mix of these entities or none of them.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    internal class PricingRuleMap : LISEntityMap<PricingRule>
    {
        public PricingRuleMap()
        {
            // Makes the BillableType column non-nullable, so EF validation rejects saving a rule
            // without a value.
            Property(t => t.BillableType)
                .IsRequired();

            // Each HasOptional below follows the same pattern: a nullable foreign key, with the
            // inverse PricingRules collection on the target.
            HasOptional(t => t.BillType)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.BillTypeId);

            HasOptional(t => t.Payer)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.PayerId);

            HasOptional(t => t.Client)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.ClientId);

            HasOptional(t => t.Patient)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.PatientId);

            HasOptional(t => t.Test)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.TestId);

            HasOptional(t => t.Procedure)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.ProcedureId);

            HasOptional(t => t.AditionalFee)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.AditionalFeeId);

            HasOptional(t => t.TravelFee)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.TravelFeeId);

            HasOptional(t => t.Organism)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.OrganismId);

            HasOptional(t => t.CptCode)
                .WithMany(m => m.PricingRules)
                .HasForeignKey(t => t.CptCodeId);

            // Computed makes EF read ItemDescription back from the database after insert and
            // update and never write it, so values set in code are not saved.
            Property(t => t.ItemDescription)
                .HasDatabaseGeneratedOption(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Computed);
        }
    }
}
