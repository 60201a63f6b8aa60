/*
 * An Entity Framework 6 migration that adds two audit tables. ChangeDetailEntries holds
 * per-property old and new values under a ChangeEntries row, and ResultAuditEntries ties an
 * AuditEntries row to an M2MOrderTest row. Down undoes Up in reverse order: foreign keys first,
 * then indexes, then tables.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddedAuditStandardResults : DbMigration
    {
        public override void Up()
        {
            // RowVersion is a database-maintained rowversion marked as a timestamp, so EF can use
            // it as a concurrency token. Deleting a ChangeEntries row cascades to its detail rows.
            CreateTable(
                "dbo.ChangeDetailEntries",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Sequence = c.Int(nullable: false),
                        OriginalValue = c.String(maxLength: 3000),
                        NewValue = c.String(maxLength: 3000),
                        PropertyName = c.String(maxLength: 100),
                        ChangeEntryId = c.Int(nullable: false),
                        PropertyNameOriginal = c.String(maxLength: 3000),
                        HasError = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(),
                        UpdatedAt = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ChangeEntries", t => t.ChangeEntryId, cascadeDelete: true)
                .Index(t => t.ChangeEntryId);
            
            // Id is not an identity column. It is both the primary key and the foreign key to
            // AuditEntries, so each row reuses the Id of an existing AuditEntries row. Only the
            // M2MOrderTest link cascades on delete.
            CreateTable(
                "dbo.ResultAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        M2MOrderTestId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.M2MOrderTest", t => t.M2MOrderTestId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.M2MOrderTestId);
            
        }
        
        public override void Down()
        {
            // The foreign keys are dropped before the tables, so no constraint still refers to a
            // table when DropTable runs.
            DropForeignKey("dbo.ResultAuditEntries", "M2MOrderTestId", "dbo.M2MOrderTest");
            DropForeignKey("dbo.ResultAuditEntries", "Id", "dbo.AuditEntries");
            DropForeignKey("dbo.ChangeDetailEntries", "ChangeEntryId", "dbo.ChangeEntries");
            DropIndex("dbo.ResultAuditEntries", new[] { "M2MOrderTestId" });
            DropIndex("dbo.ResultAuditEntries", new[] { "Id" });
            DropIndex("dbo.ChangeDetailEntries", new[] { "ChangeEntryId" });
            DropTable("dbo.ResultAuditEntries");
            DropTable("dbo.ChangeDetailEntries");
        }
    }
}
