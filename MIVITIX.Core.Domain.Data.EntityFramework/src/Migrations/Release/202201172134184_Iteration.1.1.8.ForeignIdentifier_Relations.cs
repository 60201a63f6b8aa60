/*
 * Adds indexes and foreign key constraints to the existing RequisitionId and OrderId columns of
 * ForeignRequisitionIdentifiers, linking each row to a requisition and an order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118ForeignIdentifier_Relations : DbMigration
    {
        public override void Up()
        {
            CreateIndex("dbo.ForeignRequisitionIdentifiers", "RequisitionId");
            CreateIndex("dbo.ForeignRequisitionIdentifiers", "OrderId");
            // Existing rows whose ids have no match in the target table make this constraint fail,
            // so the data must be consistent before running.
            AddForeignKey("dbo.ForeignRequisitionIdentifiers", "RequisitionId", "dbo.Requisitions", "Id");
            AddForeignKey("dbo.ForeignRequisitionIdentifiers", "OrderId", "dbo.Orders", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ForeignRequisitionIdentifiers", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.ForeignRequisitionIdentifiers", "RequisitionId", "dbo.Requisitions");
            DropIndex("dbo.ForeignRequisitionIdentifiers", new[] { "OrderId" });
            DropIndex("dbo.ForeignRequisitionIdentifiers", new[] { "RequisitionId" });
        }
    }
}
