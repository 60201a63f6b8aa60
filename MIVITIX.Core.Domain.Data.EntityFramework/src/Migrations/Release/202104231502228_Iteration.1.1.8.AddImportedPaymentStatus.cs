/*
 * Schema migration adding a required integer ImportedPaymentStatus column to BillingPayments,
 * removed again by Down.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddImportedPaymentStatus : DbMigration
    {
        public override void Up()
        {
            // Being non-nullable, the column must receive a value for every existing payment row.
            AddColumn("dbo.BillingPayments", "ImportedPaymentStatus", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingPayments", "ImportedPaymentStatus");
        }
    }
}
