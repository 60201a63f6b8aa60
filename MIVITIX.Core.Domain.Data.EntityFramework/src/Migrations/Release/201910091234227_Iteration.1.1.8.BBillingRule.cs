namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118BBillingRule : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118BBillingRule));

        public override void Up()
        {
            CreateTable(
                "dbo.BBillingRules",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 100),
                        BillTypeId = c.Int(nullable: false),
                        ClientId = c.Int(),
                        PatientId = c.Int(),
                        PayerId = c.Int(),
                        IntakePrice = c.Int(),
                        SalePrice = c.Int(nullable: false),
                        CheckIn = c.Int(),
                        CheckOut = c.Int(),
                        Approval = c.Boolean(nullable: false),
                        Reject = c.Boolean(nullable: false),
                        SingleCpt = c.Boolean(nullable: false),
                        IsERA = c.Boolean(nullable: false),
                        OffsetModifier = c.Boolean(nullable: false),
                        IsActive = c.Boolean(nullable: false),
                        AuthorizationSource = c.Boolean(nullable: false),
                        ChangeReasonId = c.Int(nullable: false),
                        AuthorizationReceived = c.Boolean(nullable: false),
                        PerformingProvider = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingBillTypes", t => t.BillTypeId)
                .ForeignKey("dbo.Clients", t => t.ClientId)
                .ForeignKey("dbo.Patients", t => t.PatientId)
                .ForeignKey("dbo.BillingPayers", t => t.PayerId)
                .Index(t => t.BillTypeId)
                .Index(t => t.PayerId)
                .Index(t => t.ClientId)
                .Index(t => t.PatientId);
            
            CreateTable(
                "dbo.M2MBillingRuleCptCode",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BillingRuleId = c.Int(nullable: false),
                        CptCodeId = c.Int(nullable: false),
                        CptCodeType = c.Int(nullable: false),
                        CptCodePrice = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CptCodeRemoteLabPrice = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BBillingRules", t => t.BillingRuleId, cascadeDelete: true)
                .ForeignKey("dbo.BillingCptCodes", t => t.CptCodeId, cascadeDelete: true)
                .Index(t => t.BillingRuleId)
                .Index(t => t.CptCodeId);
            
            CreateTable(
                "dbo.M2MBillingRuleTest",
                c => new
                    {
                        BBillingRule_Id = c.Int(nullable: false),
                        Test_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BBillingRule_Id, t.Test_Id })
                .ForeignKey("dbo.BBillingRules", t => t.BBillingRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.Tests", t => t.Test_Id, cascadeDelete: true)
                .Index(t => t.BBillingRule_Id)
                .Index(t => t.Test_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingRuleTest", "Test_Id", "dbo.Tests");
            DropForeignKey("dbo.M2MBillingRuleTest", "BBillingRule_Id", "dbo.BBillingRules");
            DropForeignKey("dbo.BBillingRules", "PayerId", "dbo.BillingPayers");
            DropForeignKey("dbo.BBillingRules", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.M2MBillingRuleCptCode", "CptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.M2MBillingRuleCptCode", "BillingRuleId", "dbo.BBillingRules");
            DropForeignKey("dbo.BBillingRules", "ClientId", "dbo.Clients");
            DropForeignKey("dbo.BBillingRules", "BillTypeId", "dbo.BillingBillTypes");
            DropIndex("dbo.M2MBillingRuleTest", new[] { "Test_Id" });
            DropIndex("dbo.M2MBillingRuleTest", new[] { "BBillingRule_Id" });
            DropIndex("dbo.M2MBillingRuleCptCode", new[] { "CptCodeId" });
            DropIndex("dbo.M2MBillingRuleCptCode", new[] { "BillingRuleId" });
            DropIndex("dbo.BBillingRules", new[] { "PatientId" });
            DropIndex("dbo.BBillingRules", new[] { "ClientId" });
            DropIndex("dbo.BBillingRules", new[] { "PayerId" });
            DropIndex("dbo.BBillingRules", new[] { "BillTypeId" });
            DropTable("dbo.M2MBillingRuleTest");
            DropTable("dbo.M2MBillingRuleCptCode");
            DropTable("dbo.BBillingRules");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201910091234227_Iteration.1.1.8.BBillingRule"; }
        }

        string IMigrationMetadata.Source => null;

        string IMigrationMetadata.Target => Resources.GetString("Target");
    }
}
