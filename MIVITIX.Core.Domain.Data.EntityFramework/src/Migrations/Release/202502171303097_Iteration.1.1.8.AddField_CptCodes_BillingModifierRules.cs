namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118AddField_CptCodes_BillingModifierRules : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_CptCodes_BillingModifierRules));
        
        string IMigrationMetadata.Id
        {
            get { return "202502171303097_Iteration.1.1.8.AddField_CptCodes_BillingModifierRules"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target");}
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.M2MBillingModifierRuleCptCode",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ModifierRuleId = c.Int(nullable: false),
                        BillingCptCodeId = c.Int(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        ModifiedDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingCptCodes", t => t.BillingCptCodeId, cascadeDelete: true)
                .ForeignKey("dbo.BillingModifierRules", t => t.ModifierRuleId, cascadeDelete: true)
                .Index(t => t.ModifierRuleId)
                .Index(t => t.BillingCptCodeId);
            
            AddColumn("dbo.BillingModifierRules", "AllCharges", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingModifierRuleCptCode", "ModifierRuleId", "dbo.BillingModifierRules");
            DropForeignKey("dbo.M2MBillingModifierRuleCptCode", "BillingCptCodeId", "dbo.BillingCptCodes");
            DropIndex("dbo.M2MBillingModifierRuleCptCode", new[] { "BillingCptCodeId" });
            DropIndex("dbo.M2MBillingModifierRuleCptCode", new[] { "ModifierRuleId" });
            DropColumn("dbo.BillingModifierRules", "AllCharges");
            DropTable("dbo.M2MBillingModifierRuleCptCode");
        }
    }
}
