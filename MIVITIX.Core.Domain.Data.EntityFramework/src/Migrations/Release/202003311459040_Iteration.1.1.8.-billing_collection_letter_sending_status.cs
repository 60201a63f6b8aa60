/*
 * Adds a required integer CollectionLetterSendingStatus column to BillingInvoicesPatient, and Down
 * removes it.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118BillingCollectionLetterSendingStatus : DbMigration
    {
        public override void Up()
        {
            // Because of the default of 0, existing invoice rows start with status 0 when the
            // column appears.
            AddColumn("dbo.BillingInvoicesPatient", "CollectionLetterSendingStatus", c => c.Int(nullable: false, defaultValue: 0));
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingInvoicesPatient", "CollectionLetterSendingStatus");
        }
    }
}
