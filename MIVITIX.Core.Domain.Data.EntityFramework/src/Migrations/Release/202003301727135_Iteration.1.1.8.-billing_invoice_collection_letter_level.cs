/*
 * Adds a required integer CollectionLetterLevel column to BillingInvoicesPatient, and Down drops
 * it again.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118BillingInvoiceCollectionLetterLevel : DbMigration
    {
        public override void Up()
        {
            // The default of 0 fills existing rows, which a non-nullable column would otherwise
            // reject.
            AddColumn("dbo.BillingInvoicesPatient", "CollectionLetterLevel", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingInvoicesPatient", "CollectionLetterLevel");
        }
    }
}
