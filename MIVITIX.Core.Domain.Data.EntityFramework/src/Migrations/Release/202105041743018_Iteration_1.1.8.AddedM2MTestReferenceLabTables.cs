/*
 * Schema migration that adds two link tables pairing a TestReferenceLabId with a billing CPT code,
 * one for order codes and one for result codes, and removes the length cap on
 * TestReferenceLabs.SpecimenStorage. Down undoes these changes in reverse order: foreign keys and
 * indexes first, then the column limit, then the tables.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddedM2MTestReferenceLabTables : DbMigration
    {
        public override void Up()
        {
            // Only the CPT side gets a foreign key here, so TestReferenceLabId is indexed for
            // lookups but not constrained by this definition. With cascade delete, removing a
            // BillingCptCodes row also removes its link rows. RowVersion is a server-set
            // rowversion column that EF can use for optimistic concurrency checks.
            CreateTable(
                "dbo.M2MTestRefLabOrderBillingCptCode",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TestReferenceLabId = c.Int(nullable: false),
                        OrderCptCodeId = c.Int(nullable: false),
                        AddUserId = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        AddDateTime = c.DateTime(),
                        LastModifiedDateTime = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingCptCodes", t => t.OrderCptCodeId, cascadeDelete: true)
                .Index(t => t.TestReferenceLabId)
                .Index(t => t.OrderCptCodeId);
            
            // Same shape as the order table, but keyed on ResultCptCodeId, so result code links
            // are stored apart from order code links.
            CreateTable(
                "dbo.M2MTestRefLabResultBillingCptCode",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TestReferenceLabId = c.Int(nullable: false),
                        ResultCptCodeId = c.Int(nullable: false),
                        AddUserId = c.Int(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        AddDateTime = c.DateTime(),
                        LastModifiedDateTime = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingCptCodes", t => t.ResultCptCodeId, cascadeDelete: true)
                .Index(t => t.TestReferenceLabId)
                .Index(t => t.ResultCptCodeId);
            
            // c.String() with no maxLength gives an unbounded string column, lifting the 255 limit
            // that Down restores.
            AlterColumn("dbo.TestReferenceLabs", "SpecimenStorage", c => c.String());
        }
        
        public override void Down()
        {
            // Foreign keys are dropped before the indexes and tables they depend on.
            DropForeignKey("dbo.M2MTestRefLabResultBillingCptCode", "ResultCptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.M2MTestRefLabOrderBillingCptCode", "OrderCptCodeId", "dbo.BillingCptCodes");
            DropIndex("dbo.M2MTestRefLabResultBillingCptCode", new[] { "ResultCptCodeId" });
            DropIndex("dbo.M2MTestRefLabResultBillingCptCode", new[] { "TestReferenceLabId" });
            DropIndex("dbo.M2MTestRefLabOrderBillingCptCode", new[] { "OrderCptCodeId" });
            DropIndex("dbo.M2MTestRefLabOrderBillingCptCode", new[] { "TestReferenceLabId" });
            // Shrinking back to 255 only works if no stored SpecimenStorage value is longer;
            // otherwise the database rejects the change.
            AlterColumn("dbo.TestReferenceLabs", "SpecimenStorage", c => c.String(maxLength: 255));
            DropTable("dbo.M2MTestRefLabResultBillingCptCode");
            DropTable("dbo.M2MTestRefLabOrderBillingCptCode");
        }
    }
}
