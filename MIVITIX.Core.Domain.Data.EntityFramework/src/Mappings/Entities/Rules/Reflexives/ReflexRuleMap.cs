/*
 * Maps ReflexRule so that Code, Name and Type are required and MatchValue and Flag are nullable.
 * Each rule is tied to one owning Test, an optional BillType and Payer, several one-sided
 * many-to-many sets and an owned collection of microbiology matches.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules.Reflexives
{
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;

    internal class ReflexRuleMap : LISEntityMap<ReflexRule>
    {
        public ReflexRuleMap()
            : base()
        {
            Property(r => r.Code).IsRequired();
            Property(r => r.Name).IsRequired();
            Property(r => r.Type).IsRequired();
            Property(r => r.MatchValue).IsOptional();
            Property(r => r.Flag).IsOptional();
            Property(r => r.Cascade);
            Property(r => r.EndAfter);

           
            // Cascade delete is switched off, so a Test cannot be deleted while reflex rules still
            // point at it through TestId; the database rejects that delete instead of removing the
            // rules.
            HasRequired(r => r.Test)
                .WithMany(t => t.ReflexRules)
                .HasForeignKey(r => r.TestId)
                .WillCascadeOnDelete(false);
            HasOptional(r => r.BillType)
                .WithMany()
                .HasForeignKey(r => r.BillTypeId);
            HasOptional(r => r.Payer)
                .WithMany()
                .HasForeignKey(r => r.PayerId);
            // Each WithMany() with no argument gets its own join table and leaves the other entity
            // with no navigation back to the rule.
            HasMany(r => r.Tests)
                .WithMany();
            HasMany(r => r.Clients)
                .WithMany();
            HasMany(r => r.AlphaMatches)
                .WithMany();
            HasMany(r => r.MicrobiologyAlphaMatches)
                .WithMany();
            HasMany(r => r.ToxicologyClinicalRanges)
                .WithMany();

            // Matches are owned by their rule: deleting a ReflexRule also deletes its
            // ReflexMicrobiologyMatch rows, whose RuleId cannot be null.
            HasMany(r => r.MicrobiologyMatches)
                .WithRequired(m => m.Rule)
                .HasForeignKey(m => m.RuleId)
                .WillCascadeOnDelete();

        }
    }
}
