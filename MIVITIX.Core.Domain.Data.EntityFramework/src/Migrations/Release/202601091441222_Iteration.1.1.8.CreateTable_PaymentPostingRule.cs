namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118CreateTable_PaymentPostingRule : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.BillingPaymentPostingRules",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Description = c.String(nullable: false, maxLength: 100),
                        Active = c.Boolean(nullable: false),
                        AlwaysPost = c.Boolean(nullable: false),
                        EffectiveDate = c.DateTime(),
                        RunFrequency = c.String(),
                        OnlyConsiderTodaysPayments = c.Boolean(nullable: false),
                        OnlyConsiderMostRecentTransfer = c.Boolean(nullable: false),
                        IncludeZeroPayments = c.Boolean(nullable: false),
                        IncludeDenials = c.Boolean(nullable: false),
                        LastRunTime = c.DateTime(),
                        NextRunTime = c.DateTime(),
                        RecordVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.M2MBillingPaymentPostingRuleAdjustmentCode",
                c => new
                    {
                        BillingPaymentPostingRuleId = c.Int(nullable: false),
                        AdjustmentCodeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPaymentPostingRuleId, t.AdjustmentCodeId })
                .ForeignKey("dbo.BillingPaymentPostingRules", t => t.BillingPaymentPostingRuleId, cascadeDelete: true)
                .ForeignKey("dbo.BillingAdjusmentCodes", t => t.AdjustmentCodeId, cascadeDelete: true)
                .Index(t => t.BillingPaymentPostingRuleId)
                .Index(t => t.AdjustmentCodeId);
            
            CreateTable(
                "dbo.M2MBillingPaymentPostingRuleBillType",
                c => new
                    {
                        BillingPaymentPostingRuleId = c.Int(nullable: false),
                        BillTypeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPaymentPostingRuleId, t.BillTypeId })
                .ForeignKey("dbo.BillingPaymentPostingRules", t => t.BillingPaymentPostingRuleId, cascadeDelete: true)
                .ForeignKey("dbo.BillingBillTypes", t => t.BillTypeId, cascadeDelete: true)
                .Index(t => t.BillingPaymentPostingRuleId)
                .Index(t => t.BillTypeId);
            
            CreateTable(
                "dbo.M2MBillingPaymentPostingRuleCase",
                c => new
                    {
                        BillingPaymentPostingRuleId = c.Int(nullable: false),
                        CaseId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPaymentPostingRuleId, t.CaseId })
                .ForeignKey("dbo.BillingPaymentPostingRules", t => t.BillingPaymentPostingRuleId, cascadeDelete: true)
                .ForeignKey("dbo.Cases", t => t.CaseId, cascadeDelete: true)
                .Index(t => t.BillingPaymentPostingRuleId)
                .Index(t => t.CaseId);
            
            CreateTable(
                "dbo.M2MBillingPaymentPostingRulePayer",
                c => new
                    {
                        BillingPaymentPostingRuleId = c.Int(nullable: false),
                        PayerId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPaymentPostingRuleId, t.PayerId })
                .ForeignKey("dbo.BillingPaymentPostingRules", t => t.BillingPaymentPostingRuleId, cascadeDelete: true)
                .ForeignKey("dbo.BillingPayers", t => t.PayerId, cascadeDelete: true)
                .Index(t => t.BillingPaymentPostingRuleId)
                .Index(t => t.PayerId);
            
            CreateTable(
                "dbo.M2MBillingPaymentPostingRuleRemarkCode",
                c => new
                    {
                        BillingPaymentPostingRuleId = c.Int(nullable: false),
                        RemarkCodeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPaymentPostingRuleId, t.RemarkCodeId })
                .ForeignKey("dbo.BillingPaymentPostingRules", t => t.BillingPaymentPostingRuleId, cascadeDelete: true)
                .ForeignKey("dbo.BillingRemarkCodes", t => t.RemarkCodeId, cascadeDelete: true)
                .Index(t => t.BillingPaymentPostingRuleId)
                .Index(t => t.RemarkCodeId);
            
            CreateIndex("dbo.BillingPaymentPostingRules", new[] { "Active", "EffectiveDate" }, name: "IX_BillingPaymentPostingRules_Active_EffectiveDate");
            CreateIndex("dbo.M2MBillingPaymentPostingRuleAdjustmentCode", new[] { "AdjustmentCodeId", "BillingPaymentPostingRuleId" }, name: "IX_M2MRuleAdjustmentCode_AdjustmentCodeId_RuleId");
            CreateIndex("dbo.M2MBillingPaymentPostingRuleRemarkCode", new[] { "RemarkCodeId", "BillingPaymentPostingRuleId" }, name: "IX_M2MRuleRemarkCode_RemarkCodeId_RuleId");
            CreateIndex("dbo.M2MBillingPaymentPostingRulePayer", new[] { "PayerId", "BillingPaymentPostingRuleId" }, name: "IX_M2MRulePayer_PayerId_RuleId");
            CreateIndex("dbo.M2MBillingPaymentPostingRuleBillType", new[] { "BillTypeId", "BillingPaymentPostingRuleId" }, name: "IX_M2MRuleBillType_BillTypeId_RuleId");
            CreateIndex("dbo.M2MBillingPaymentPostingRuleCase", new[] { "CaseId", "BillingPaymentPostingRuleId" }, name: "IX_M2MRuleCase_CaseId_RuleId");
        }
        
        public override void Down()
        {
            DropIndex("dbo.M2MBillingPaymentPostingRuleBillType", "IX_M2MRuleBillType_BillTypeId_RuleId");
            DropIndex("dbo.M2MBillingPaymentPostingRulePayer", "IX_M2MRulePayer_PayerId_RuleId");
            DropIndex("dbo.M2MBillingPaymentPostingRuleRemarkCode", "IX_M2MRuleRemarkCode_RemarkCodeId_RuleId");
            DropIndex("dbo.M2MBillingPaymentPostingRuleAdjustmentCode", "IX_M2MRuleAdjustmentCode_AdjustmentCodeId_RuleId");
            DropIndex("dbo.BillingPaymentPostingRules", "IX_BillingPaymentPostingRules_Active_EffectiveDate");
            DropIndex("dbo.M2MBillingPaymentPostingRuleCase", "IX_M2MRuleCase_CaseId_RuleId");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleRemarkCode", "RemarkCodeId", "dbo.BillingRemarkCodes");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleRemarkCode", "BillingPaymentPostingRuleId", "dbo.BillingPaymentPostingRules");
            DropForeignKey("dbo.M2MBillingPaymentPostingRulePayer", "PayerId", "dbo.BillingPayers");
            DropForeignKey("dbo.M2MBillingPaymentPostingRulePayer", "BillingPaymentPostingRuleId", "dbo.BillingPaymentPostingRules");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleCase", "CaseId", "dbo.Cases");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleCase", "BillingPaymentPostingRuleId", "dbo.BillingPaymentPostingRules");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleBillType", "BillTypeId", "dbo.BillingBillTypes");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleBillType", "BillingPaymentPostingRuleId", "dbo.BillingPaymentPostingRules");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleAdjustmentCode", "AdjustmentCodeId", "dbo.BillingAdjusmentCodes");
            DropForeignKey("dbo.M2MBillingPaymentPostingRuleAdjustmentCode", "BillingPaymentPostingRuleId", "dbo.BillingPaymentPostingRules");
            DropIndex("dbo.M2MBillingPaymentPostingRuleRemarkCode", new[] { "RemarkCodeId" });
            DropIndex("dbo.M2MBillingPaymentPostingRuleRemarkCode", new[] { "BillingPaymentPostingRuleId" });
            DropIndex("dbo.M2MBillingPaymentPostingRulePayer", new[] { "PayerId" });
            DropIndex("dbo.M2MBillingPaymentPostingRulePayer", new[] { "BillingPaymentPostingRuleId" });
            DropIndex("dbo.M2MBillingPaymentPostingRuleCase", new[] { "CaseId" });
            DropIndex("dbo.M2MBillingPaymentPostingRuleCase", new[] { "BillingPaymentPostingRuleId" });
            DropIndex("dbo.M2MBillingPaymentPostingRuleBillType", new[] { "BillTypeId" });
            DropIndex("dbo.M2MBillingPaymentPostingRuleBillType", new[] { "BillingPaymentPostingRuleId" });
            DropIndex("dbo.M2MBillingPaymentPostingRuleAdjustmentCode", new[] { "AdjustmentCodeId" });
            DropIndex("dbo.M2MBillingPaymentPostingRuleAdjustmentCode", new[] { "BillingPaymentPostingRuleId" });
            DropTable("dbo.M2MBillingPaymentPostingRuleRemarkCode");
            DropTable("dbo.M2MBillingPaymentPostingRulePayer");
            DropTable("dbo.M2MBillingPaymentPostingRuleCase");
            DropTable("dbo.M2MBillingPaymentPostingRuleBillType");
            DropTable("dbo.M2MBillingPaymentPostingRuleAdjustmentCode");
            DropTable("dbo.BillingPaymentPostingRules");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202601091441222_Iteration.1.1.8.CreateTable_PaymentPostingRule"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118CreateTable_PaymentPostingRule));
    }
}
