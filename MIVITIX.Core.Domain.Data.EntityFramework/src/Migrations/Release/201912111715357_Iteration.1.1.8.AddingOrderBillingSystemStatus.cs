/*
 * Adds a required integer BillingSystemStatus column to Orders and drops it again on rollback.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddingOrderBillingSystemStatus : DbMigration
    {
        public override void Up()
        {
            // Because the column is non-nullable, existing orders receive the int default of zero.
            AddColumn("dbo.Orders", "BillingSystemStatus", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Orders", "BillingSystemStatus");
        }
    }
}
