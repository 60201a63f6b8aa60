/*
 * Creates three audit tables that share keys in a chain. A microbiology result audit row reuses
 * the Id of a row in dbo.AuditEntries, and each final or preliminary result audit row reuses the
 * Id of a microbiology result audit row. Up builds the tables base-first so every foreign key
 * points at a table that already exists. Down removes constraints, then indexes, then tables,
 * working from the derived tables back to the base.
 */
using System;
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118AddedAuditMicrobiologyResults : DbMigration
    {
        public override void Up()
        {
            // Id is not an identity column, so it must be supplied and must already exist in
            // dbo.AuditEntries. AuditOrderTestId is required but has no foreign key, while the
            // optional M2MOrderTestId links to dbo.M2MOrderTest.
            CreateTable(
                "dbo.MicrobiologyResultAuditEntries",
                c => new
                {
                    Id = c.Int(nullable: false),
                    AuditOrderTestId = c.Int(nullable: false),
                    M2MOrderTestId = c.Int(),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.M2MOrderTest", t => t.M2MOrderTestId)
                .Index(t => t.Id)
                .Index(t => t.M2MOrderTestId);
            
            // This table is created after the base table because its Id references
            // dbo.MicrobiologyResultAuditEntries. MicrobiologyFinalResultId is nullable, so a row
            // may point at no final result.
            CreateTable(
                "dbo.MicrobiologyFinalResultAuditEntries",
                c => new
                {
                    Id = c.Int(nullable: false),
                    MicrobiologyFinalResultId = c.Int(),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.MicrobiologyResultAuditEntries", t => t.Id)
                .ForeignKey("dbo.MicrobiologyFinalResults", t => t.MicrobiologyFinalResultId)
                .Index(t => t.Id)
                .Index(t => t.MicrobiologyFinalResultId);
            
            // Same shape as the final-result table: it is keyed on a base audit row and may
            // optionally point at dbo.MicrobiologyPreliminaryResults.
            CreateTable(
                "dbo.MicrobiologyPreliminaryResultAuditEntries",
                c => new
                {
                    Id = c.Int(nullable: false),
                    MicrobiologyPreliminaryResultId = c.Int(),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.MicrobiologyResultAuditEntries", t => t.Id)
                .ForeignKey("dbo.MicrobiologyPreliminaryResults", t => t.MicrobiologyPreliminaryResultId)
                .Index(t => t.Id)
                .Index(t => t.MicrobiologyPreliminaryResultId);
            
        }
        
        public override void Down()
        {
            // Foreign keys go first, and the derived tables' keys go before the base table's keys,
            // because a table cannot be dropped while a constraint still references it.
            DropForeignKey("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId", "dbo.MicrobiologyPreliminaryResults");
            DropForeignKey("dbo.MicrobiologyPreliminaryResultAuditEntries", "Id", "dbo.MicrobiologyResultAuditEntries");
            DropForeignKey("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId", "dbo.MicrobiologyFinalResults");
            DropForeignKey("dbo.MicrobiologyFinalResultAuditEntries", "Id", "dbo.MicrobiologyResultAuditEntries");
            DropForeignKey("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId", "dbo.M2MOrderTest");
            DropForeignKey("dbo.MicrobiologyResultAuditEntries", "Id", "dbo.AuditEntries");
            // Indexes are dropped explicitly before their tables, matching the Index calls made in
            // Up.
            DropIndex("dbo.MicrobiologyPreliminaryResultAuditEntries", new[] { "MicrobiologyPreliminaryResultId" });
            DropIndex("dbo.MicrobiologyPreliminaryResultAuditEntries", new[] { "Id" });
            DropIndex("dbo.MicrobiologyFinalResultAuditEntries", new[] { "MicrobiologyFinalResultId" });
            DropIndex("dbo.MicrobiologyFinalResultAuditEntries", new[] { "Id" });
            DropIndex("dbo.MicrobiologyResultAuditEntries", new[] { "M2MOrderTestId" });
            DropIndex("dbo.MicrobiologyResultAuditEntries", new[] { "Id" });
            // The two derived tables are dropped before dbo.MicrobiologyResultAuditEntries, since
            // their Id columns referenced it until the keys above were removed.
            DropTable("dbo.MicrobiologyPreliminaryResultAuditEntries");
            DropTable("dbo.MicrobiologyFinalResultAuditEntries");
            DropTable("dbo.MicrobiologyResultAuditEntries");
        }
    }
}
