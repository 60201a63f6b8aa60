namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118PanelBillingRule : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118PanelBillingRule));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201909271503470_Iteration.1.1.8.PanelBillingRule"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.PanelBillingRules",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ReferencedClientIdList = c.String(nullable: false, maxLength: 100),
                        Active = c.Boolean(nullable: false),
                        AllClientsSelected = c.Boolean(nullable: false),
                        AllPayorsSelected = c.Boolean(nullable: false),
                        DataEntryDateTime = c.DateTime(),
                        IsTestResult = c.Boolean(nullable: false),
                        IsPatientDetails = c.Boolean(nullable: false),
                        IsPatientClassType = c.Boolean(nullable: false),
                        IsBarcodeOrderSource = c.Boolean(nullable: false),
                        IsDataEntryOrderSource = c.Boolean(nullable: false),
                        SearchBillMethod = c.String(),
                        PanelId = c.Int(),
                        Removed = c.Boolean(nullable: false),
                        CreationDateTime = c.DateTime(),
                        ModificationDateTime = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tests", t => t.PanelId)
                .Index(t => t.PanelId);
            
            CreateTable(
                "dbo.M2MPanelBillingRuleBillType",
                c => new
                    {
                        PanelBillingRule_Id = c.Int(nullable: false),
                        BillingBillType_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PanelBillingRule_Id, t.BillingBillType_Id })
                .ForeignKey("dbo.PanelBillingRules", t => t.PanelBillingRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingBillTypes", t => t.BillingBillType_Id, cascadeDelete: true)
                .Index(t => t.PanelBillingRule_Id)
                .Index(t => t.BillingBillType_Id);
            
            CreateTable(
                "dbo.M2MPanelBillingRuleClient",
                c => new
                    {
                        PanelBillingRule_Id = c.Int(nullable: false),
                        Client_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PanelBillingRule_Id, t.Client_Id })
                .ForeignKey("dbo.PanelBillingRules", t => t.PanelBillingRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.Clients", t => t.Client_Id, cascadeDelete: true)
                .Index(t => t.PanelBillingRule_Id)
                .Index(t => t.Client_Id);
            
            CreateTable(
                "dbo.M2MPanelBillingRulePatient",
                c => new
                    {
                        PanelBillingRule_Id = c.Int(nullable: false),
                        Patient_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PanelBillingRule_Id, t.Patient_Id })
                .ForeignKey("dbo.PanelBillingRules", t => t.PanelBillingRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.Patients", t => t.Patient_Id, cascadeDelete: true)
                .Index(t => t.PanelBillingRule_Id)
                .Index(t => t.Patient_Id);
            
            CreateTable(
                "dbo.M2MPanelBillingRulePayer",
                c => new
                    {
                        PanelBillingRule_Id = c.Int(nullable: false),
                        BillingPayer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PanelBillingRule_Id, t.BillingPayer_Id })
                .ForeignKey("dbo.PanelBillingRules", t => t.PanelBillingRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingPayers", t => t.BillingPayer_Id, cascadeDelete: true)
                .Index(t => t.PanelBillingRule_Id)
                .Index(t => t.BillingPayer_Id);
            
            CreateTable(
                "dbo.M2MPanelBillingRuleTest",
                c => new
                    {
                        PanelBillingRule_Id = c.Int(nullable: false),
                        Test_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PanelBillingRule_Id, t.Test_Id })
                .ForeignKey("dbo.PanelBillingRules", t => t.PanelBillingRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.Tests", t => t.Test_Id, cascadeDelete: true)
                .Index(t => t.PanelBillingRule_Id)
                .Index(t => t.Test_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MPanelBillingRuleTest", "Test_Id", "dbo.Tests");
            DropForeignKey("dbo.M2MPanelBillingRuleTest", "PanelBillingRule_Id", "dbo.PanelBillingRules");
            DropForeignKey("dbo.M2MPanelBillingRulePayer", "BillingPayer_Id", "dbo.BillingPayers");
            DropForeignKey("dbo.M2MPanelBillingRulePayer", "PanelBillingRule_Id", "dbo.PanelBillingRules");
            DropForeignKey("dbo.M2MPanelBillingRulePatient", "Patient_Id", "dbo.Patients");
            DropForeignKey("dbo.M2MPanelBillingRulePatient", "PanelBillingRule_Id", "dbo.PanelBillingRules");
            DropForeignKey("dbo.PanelBillingRules", "PanelId", "dbo.Tests");
            DropForeignKey("dbo.M2MPanelBillingRuleClient", "Client_Id", "dbo.Clients");
            DropForeignKey("dbo.M2MPanelBillingRuleClient", "PanelBillingRule_Id", "dbo.PanelBillingRules");
            DropForeignKey("dbo.M2MPanelBillingRuleBillType", "BillingBillType_Id", "dbo.BillingBillTypes");
            DropForeignKey("dbo.M2MPanelBillingRuleBillType", "PanelBillingRule_Id", "dbo.PanelBillingRules");
            DropIndex("dbo.M2MPanelBillingRuleTest", new[] { "Test_Id" });
            DropIndex("dbo.M2MPanelBillingRuleTest", new[] { "PanelBillingRule_Id" });
            DropIndex("dbo.M2MPanelBillingRulePayer", new[] { "BillingPayer_Id" });
            DropIndex("dbo.M2MPanelBillingRulePayer", new[] { "PanelBillingRule_Id" });
            DropIndex("dbo.M2MPanelBillingRulePatient", new[] { "Patient_Id" });
            DropIndex("dbo.M2MPanelBillingRulePatient", new[] { "PanelBillingRule_Id" });
            DropIndex("dbo.M2MPanelBillingRuleClient", new[] { "Client_Id" });
            DropIndex("dbo.M2MPanelBillingRuleClient", new[] { "PanelBillingRule_Id" });
            DropIndex("dbo.M2MPanelBillingRuleBillType", new[] { "BillingBillType_Id" });
            DropIndex("dbo.M2MPanelBillingRuleBillType", new[] { "PanelBillingRule_Id" });
            DropIndex("dbo.PanelBillingRules", new[] { "PanelId" });
            DropTable("dbo.M2MPanelBillingRuleTest");
            DropTable("dbo.M2MPanelBillingRulePayer");
            DropTable("dbo.M2MPanelBillingRulePatient");
            DropTable("dbo.M2MPanelBillingRuleClient");
            DropTable("dbo.M2MPanelBillingRuleBillType");
            DropTable("dbo.PanelBillingRules");
        }
    }
}
