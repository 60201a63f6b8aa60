/*
 * Creates the join table M2MBillingPayerRequisitionTests, relating BillingPayers to
 * RequisitionTests. It has the same shape as the order-test join table above, and Down removes it.
 */
using System;
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118BillingPayerRequisitionTests : DbMigration
    {
        public override void Up()
        {
            // The key over both ids rejects a duplicate payer and requisition-test pair. Cascade
            // delete on each foreign key clears link rows when a payer or requisition test is
            // deleted. A separate index on each column serves lookups from either side.
            CreateTable(
                "dbo.M2MBillingPayerRequisitionTests",
                c => new
                    {
                        BillingPayer_Id = c.Int(nullable: false),
                        RequisitionTest_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPayer_Id, t.RequisitionTest_Id })
                .ForeignKey("dbo.BillingPayers", t => t.BillingPayer_Id, cascadeDelete: true)
                .ForeignKey("dbo.RequisitionTests", t => t.RequisitionTest_Id, cascadeDelete: true)
                .Index(t => t.BillingPayer_Id)
                .Index(t => t.RequisitionTest_Id);
            
        }
        
        public override void Down()
        {
            // Foreign keys are dropped first, then indexes, then the table, reversing the steps of
            // Up.
            DropForeignKey("dbo.M2MBillingPayerRequisitionTests", "RequisitionTest_Id", "dbo.RequisitionTests");
            DropForeignKey("dbo.M2MBillingPayerRequisitionTests", "BillingPayer_Id", "dbo.BillingPayers");
            DropIndex("dbo.M2MBillingPayerRequisitionTests", new[] { "RequisitionTest_Id" });
            DropIndex("dbo.M2MBillingPayerRequisitionTests", new[] { "BillingPayer_Id" });
            DropTable("dbo.M2MBillingPayerRequisitionTests");
        }
    }
}
