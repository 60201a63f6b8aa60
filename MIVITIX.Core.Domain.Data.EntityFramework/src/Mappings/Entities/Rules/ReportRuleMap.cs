/*
 * Maps ReportRule to the ReportRules table, with ReportType, Code, Name and CreationDate required
 * and a required owning Client. Scheduler, MissingInformationSettings and CustomReport are
 * optional links. Of the four many-to-many sets, only Units can be navigated from both sides.
 */
using System.Data.Entity.ModelConfiguration.Conventions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Rules;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Rules
{
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.Domain.Data.Entities.Reports;

    internal class ReportRuleMap : LISEntityMap<ReportRule>
    {
        public ReportRuleMap()
            : base()
        {
            Property(t => t.ReportType).IsRequired();
            Property(t => t.Code).IsRequired();
            Property(t => t.Name).IsRequired();
            Property(t => t.CreationDate).IsRequired();

            ToTable("ReportRules");
            HasRequired(t => t.Client)
                .WithMany(c => c.ReportRules)
                .HasForeignKey(t => t.ClientId);
            HasOptional(t => t.Scheduler)
                .WithMany()
                .HasForeignKey(t => t.SchedulerId);
            // Cascade runs from the referenced row to this one: deleting a
            // MissingInformationSettings or CustomReport row also deletes every ReportRule whose
            // key points at it, rather than setting that key to null.
            HasOptional(t => t.MissingInformationSettings)
                .WithMany()
                .HasForeignKey(m => m.MissingInformationSettingsId)
                .WillCascadeOnDelete(true);
            HasOptional(t => t.CustomReport)
                .WithMany()
                .HasForeignKey(m => m.CustomReportId)
                .WillCascadeOnDelete(true);
            HasMany(t => t.Tests)
                .WithMany();
            HasMany(t => t.Destinations)
                .WithMany();
            // Units and their ReportRules collection are two ends of one relationship sharing a
            // single join table, so a link added from either side writes the same row.
            HasMany(t => t.Units)
                .WithMany(m => m.ReportRules);
            HasMany(t => t.Physicians)
                .WithMany();
        }
    }
}
