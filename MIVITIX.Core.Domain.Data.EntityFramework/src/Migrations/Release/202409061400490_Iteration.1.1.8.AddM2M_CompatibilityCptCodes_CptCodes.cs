/*
 * Creates a join table that pairs rows of BillingCptCodes with other rows of the same table,
 * linking the code table to itself many-to-many. Down removes that table again.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddM2M_CompatibilityCptCodes_CptCodes : DbMigration
    {
        public override void Up()
        {
            // Both columns point at BillingCptCodes, so the second side takes the suffix 1. The
            // composite key allows each ordered pair once, so (3, 7) and (7, 3) are separate rows.
            CreateTable(
                "dbo.BillingCptCodeBillingCptCodes",
                c => new
                    {
                        BillingCptCode_Id = c.Int(nullable: false),
                        BillingCptCode_Id1 = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingCptCode_Id, t.BillingCptCode_Id1 })
                .ForeignKey("dbo.BillingCptCodes", t => t.BillingCptCode_Id)
                .ForeignKey("dbo.BillingCptCodes", t => t.BillingCptCode_Id1)
                .Index(t => t.BillingCptCode_Id)
                .Index(t => t.BillingCptCode_Id1);
        }
        
        public override void Down()
        {
            // Foreign keys and indexes go before the table itself, undoing the steps of Up in
            // reverse.
            DropForeignKey("dbo.BillingCptCodeBillingCptCodes", "BillingCptCode_Id1", "dbo.BillingCptCodes");
            DropForeignKey("dbo.BillingCptCodeBillingCptCodes", "BillingCptCode_Id", "dbo.BillingCptCodes");
            DropIndex("dbo.BillingCptCodeBillingCptCodes", new[] { "BillingCptCode_Id1" });
            DropIndex("dbo.BillingCptCodeBillingCptCodes", new[] { "BillingCptCode_Id" });
            DropTable("dbo.BillingCptCodeBillingCptCodes");
        }
    }
}
