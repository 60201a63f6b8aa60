/*
 * Creates the join table M2MBillingPayerOrderTests, which links BillingPayers rows to M2MOrderTest
 * rows many-to-many, and Down removes it.
 */
using System;
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118BillingPayerOrderTests : DbMigration
    {
        public override void Up()
        {
            // The composite primary key lets each payer and order-test pair appear only once.
            // Cascade delete on both keys removes link rows when either side is deleted. Each id
            // column also gets its own index.
            CreateTable(
                "dbo.M2MBillingPayerOrderTests",
                c => new
                    {
                        BillingPayer_Id = c.Int(nullable: false),
                        M2MOrderTest_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPayer_Id, t.M2MOrderTest_Id })
                .ForeignKey("dbo.BillingPayers", t => t.BillingPayer_Id, cascadeDelete: true)
                .ForeignKey("dbo.M2MOrderTest", t => t.M2MOrderTest_Id, cascadeDelete: true)
                .Index(t => t.BillingPayer_Id)
                .Index(t => t.M2MOrderTest_Id);
            
        }
        
        public override void Down()
        {
            // Constraints and indexes go before the table itself, in reverse order of creation.
            DropForeignKey("dbo.M2MBillingPayerOrderTests", "M2MOrderTest_Id", "dbo.M2MOrderTest");
            DropForeignKey("dbo.M2MBillingPayerOrderTests", "BillingPayer_Id", "dbo.BillingPayers");
            DropIndex("dbo.M2MBillingPayerOrderTests", new[] { "M2MOrderTest_Id" });
            DropIndex("dbo.M2MBillingPayerOrderTests", new[] { "BillingPayer_Id" });
            DropTable("dbo.M2MBillingPayerOrderTests");
        }
    }
}
