namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118AddField_GroupCodes_PaymentPostingRule : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202601161821006_Iteration.1.1.8.AddField_GroupCodes_PaymentPostingRule"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118AddField_GroupCodes_PaymentPostingRule));

        public override void Up()
        {
            CreateTable(
                "dbo.BillingAdjustmentGroupCodes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 10),
                        Name = c.String(nullable: false, maxLength: 250),
                        IsActive = c.Boolean(nullable: false),
                        LastModifiedDate = c.DateTime(),
                        LastModifiedBy = c.DateTime(),
                        Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.M2MBillingPaymentPostingRuleGroupCode",
                c => new
                    {
                        BillingPaymentPostingRuleId = c.Int(nullable: false),
                        GroupCodeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPaymentPostingRuleId, t.GroupCodeId })
                .ForeignKey("dbo.BillingPaymentPostingRules", t => t.BillingPaymentPostingRuleId, cascadeDelete: true)
                .ForeignKey("dbo.BillingAdjustmentGroupCodes", t => t.GroupCodeId, cascadeDelete: true)
                .Index(t => t.BillingPaymentPostingRuleId)
                .Index(t => t.GroupCodeId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleGroupCode", "GroupCodeId", "dbo.BillingAdjustmentGroupCodes");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleGroupCode", "BillingPaymentPostingRuleId", "dbo.BillingPaymentPostingRules");
            DropIndex("dbo.M2MBillingPaymentPostingRuleGroupCode", new[] { "GroupCodeId" });
            DropIndex("dbo.M2MBillingPaymentPostingRuleGroupCode", new[] { "BillingPaymentPostingRuleId" });
            DropTable("dbo.M2MBillingPaymentPostingRuleGroupCode");
            DropTable("dbo.BillingAdjustmentGroupCodes");
        }
    }
}
