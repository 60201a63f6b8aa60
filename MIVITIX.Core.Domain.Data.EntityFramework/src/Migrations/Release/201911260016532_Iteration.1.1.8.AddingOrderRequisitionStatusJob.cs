/*
 * Adds a required integer status-job column to Orders and to Requisitions, and Down drops both in
 * reverse order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddingOrderRequisitionStatusJob : DbMigration
    {
        public override void Up()
        {
            // Both columns are non-nullable, so existing rows get the int default of zero when the
            // columns are added.
            AddColumn("dbo.Orders", "OrderStatusJob", c => c.Int(nullable: false));
            AddColumn("dbo.Requisitions", "RequisitionStatusJob", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Requisitions", "RequisitionStatusJob");
            DropColumn("dbo.Orders", "OrderStatusJob");
        }
    }
}
