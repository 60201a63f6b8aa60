/*
 * Entity Framework migration that adds nullable integer TOS and POS columns to
 * M2MBillingPriceRuleCptCode and Charges; Down removes them again.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_TOS_POS_Charges : DbMigration
    {
        public override void Up()
        {
            // Int() with no nullable argument leaves the column nullable, so existing rows get
            // null.
            AddColumn("dbo.M2MBillingPriceRuleCptCode", "TOS", c => c.Int());
            AddColumn("dbo.M2MBillingPriceRuleCptCode", "POS", c => c.Int());
            AddColumn("dbo.Charges", "TOS", c => c.Int());
            AddColumn("dbo.Charges", "POS", c => c.Int());
        }
        
        public override void Down()
        {
            // Drops run in the reverse order of Up.
            DropColumn("dbo.Charges", "POS");
            DropColumn("dbo.Charges", "TOS");
            DropColumn("dbo.M2MBillingPriceRuleCptCode", "POS");
            DropColumn("dbo.M2MBillingPriceRuleCptCode", "TOS");
        }
    }
}
