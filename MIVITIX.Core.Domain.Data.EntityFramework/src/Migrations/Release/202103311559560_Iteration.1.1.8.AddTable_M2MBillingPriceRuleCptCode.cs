/*
 * Entity Framework 6 migration that adds a link table joining billing price rules to CPT codes.
 * Each row carries its own quantity, a price with two decimal places, a soft-delete flag with
 * optional modified and deleted dates, and a rowversion concurrency token. Down undoes Up step by
 * step in reverse.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddTable_M2MBillingPriceRuleCptCode : DbMigration
    {
        public override void Up()
        {
            // Id alone is the primary key, so the same rule and code pair may appear in several
            // rows. Both foreign keys cascade, so deleting a price rule or a CPT code removes its
            // link rows.
            CreateTable(
                "dbo.M2MBillingPriceRuleCptCode",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BillingPriceRuleId = c.Int(nullable: false),
                        CptCodeId = c.Int(nullable: false),
                        Quantity = c.Int(nullable: false),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Deleted = c.Boolean(nullable: false),
                        ModifiedOnDate = c.DateTime(),
                        DeletedOnDate = c.DateTime(),
                        rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPriceRules", t => t.BillingPriceRuleId, cascadeDelete: true)
                .ForeignKey("dbo.BillingCptCodes", t => t.CptCodeId, cascadeDelete: true)
                .Index(t => t.BillingPriceRuleId)
                .Index(t => t.CptCodeId);
            
        }
        
        public override void Down()
        {
            // Foreign keys go first, then the indexes on their columns, then the table, reversing
            // the order in which Up built them.
            DropForeignKey("dbo.M2MBillingPriceRuleCptCode", "CptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.M2MBillingPriceRuleCptCode", "BillingPriceRuleId", "dbo.BillingPriceRules");
            DropIndex("dbo.M2MBillingPriceRuleCptCode", new[] { "CptCodeId" });
            DropIndex("dbo.M2MBillingPriceRuleCptCode", new[] { "BillingPriceRuleId" });
            DropTable("dbo.M2MBillingPriceRuleCptCode");
        }
    }
}
