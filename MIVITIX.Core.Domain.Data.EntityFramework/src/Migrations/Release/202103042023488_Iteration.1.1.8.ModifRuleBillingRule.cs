/*
 * Links BillingModifierRules rows to BBillingRules through a new nullable, indexed BillingRuleId
 * column.
 */
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118ModifRuleBillingRule : DbMigration
    {
        #region OVERRIDE From DbMigration

        public override void Up()
        {
            // The column is nullable, so existing rows stay valid with no rule.
            AddColumn("dbo.BillingModifierRules", "BillingRuleId", c => c.Int());
            CreateIndex("dbo.BillingModifierRules", "BillingRuleId");
            AddForeignKey("dbo.BillingModifierRules", "BillingRuleId", "dbo.BBillingRules", "Id");
        }
        
        public override void Down()
        {
            // The foreign key is dropped before its index and column, the reverse of Up.
            DropForeignKey("dbo.BillingModifierRules", "BillingRuleId", "dbo.BBillingRules");
            DropIndex("dbo.BillingModifierRules", new[] { "BillingRuleId" });
            DropColumn("dbo.BillingModifierRules", "BillingRuleId");
        }
        
        #endregion
    }
}
