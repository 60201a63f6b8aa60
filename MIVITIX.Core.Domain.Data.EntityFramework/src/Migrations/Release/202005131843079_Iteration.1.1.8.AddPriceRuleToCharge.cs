/*
 * Adds an optional, indexed foreign-key link from charges to billing price rules.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddPriceRuleToCharge : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing charges get NULL and need no price rule.
            AddColumn("dbo.Charges", "PriceRule_Id", c => c.Int());
            CreateIndex("dbo.Charges", "PriceRule_Id");
            AddForeignKey("dbo.Charges", "PriceRule_Id", "dbo.BillingPriceRules", "Id");
        }
        
        public override void Down()
        {
            // The key and index go before the column, because SQL Server won't drop a column while
            // they still reference it.
            DropForeignKey("dbo.Charges", "PriceRule_Id", "dbo.BillingPriceRules");
            DropIndex("dbo.Charges", new[] { "PriceRule_Id" });
            DropColumn("dbo.Charges", "PriceRule_Id");
        }
    }
}
