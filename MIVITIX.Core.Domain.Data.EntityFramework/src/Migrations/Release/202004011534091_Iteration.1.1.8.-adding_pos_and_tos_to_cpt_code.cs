/*
 * Adds two optional integer columns, Pos and Tos, to BillingCptCodes, and Down drops them again.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddingPosAndTosToCptCode : DbMigration
    {
        public override void Up()
        {
            // Both columns are nullable, so existing CPT codes keep null until set.
            AddColumn("dbo.BillingCptCodes", "Pos", c => c.Int());
            AddColumn("dbo.BillingCptCodes", "Tos", c => c.Int());
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse order of Up.
            DropColumn("dbo.BillingCptCodes", "Tos");
            DropColumn("dbo.BillingCptCodes", "Pos");
        }
    }
}
