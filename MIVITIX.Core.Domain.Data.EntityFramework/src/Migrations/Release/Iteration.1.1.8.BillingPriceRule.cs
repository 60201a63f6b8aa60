namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118BillingPriceRule : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.BillingPriceRules",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 100),
                        HighestPriority = c.Boolean(nullable: false),
                        MinimumPriority = c.Boolean(nullable: false),
                        IsEndToEndBilling = c.Boolean(nullable: false),
                        StartTime = c.DateTime(),
                        ProcedureNumber = c.Int(nullable: false),
                        IsClientAllowed = c.Boolean(nullable: false),
                        IsBillTypeAllowed = c.Boolean(nullable: false),
                        IsSensitivityEnabled = c.Boolean(nullable: false),
                        IsTestBillingEnabled = c.Boolean(nullable: false),
                        Description = c.String(),
                        TestId = c.Int(),
                        AdditionalFeeId = c.Int(),
                        ProcedureId = c.Int(),
                        TravelFeeId = c.Int(),
                        OrganismId = c.Int(),
                        SensitivityId = c.Int(),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Enabled = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(),
                        ModifiedOn = c.DateTime(),
                        TimeStamp = c
                            .Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingAditionalFees", t => t.AdditionalFeeId)
                .ForeignKey("dbo.Organism", t => t.OrganismId)
                .ForeignKey("dbo.Procedures", t => t.ProcedureId)
                .ForeignKey("dbo.BillingSensitivities", t => t.SensitivityId)
                .ForeignKey("dbo.Tests", t => t.TestId)
                .ForeignKey("dbo.BillingTravelFees", t => t.TravelFeeId)
                .Index(t => t.TestId)
                .Index(t => t.AdditionalFeeId)
                .Index(t => t.ProcedureId)
                .Index(t => t.TravelFeeId)
                .Index(t => t.OrganismId)
                .Index(t => t.SensitivityId);
            
            CreateTable(
                "dbo.M2MBillingPriceRuleBillType",
                c => new
                    {
                        BillingPriceRule_Id = c.Int(nullable: false),
                        BillingBillType_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPriceRule_Id, t.BillingBillType_Id })
                .ForeignKey("dbo.BillingPriceRules", t => t.BillingPriceRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingBillTypes", t => t.BillingBillType_Id, cascadeDelete: true)
                .Index(t => t.BillingPriceRule_Id)
                .Index(t => t.BillingBillType_Id);
            
            CreateTable(
                "dbo.M2MBillingPriceRuleClient",
                c => new
                    {
                        BillingPriceRule_Id = c.Int(nullable: false),
                        Client_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPriceRule_Id, t.Client_Id })
                .ForeignKey("dbo.BillingPriceRules", t => t.BillingPriceRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.Clients", t => t.Client_Id, cascadeDelete: true)
                .Index(t => t.BillingPriceRule_Id)
                .Index(t => t.Client_Id);
            
            CreateTable(
                "dbo.M2MBillingPriceRulePatient",
                c => new
                    {
                        BillingPriceRule_Id = c.Int(nullable: false),
                        Patient_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPriceRule_Id, t.Patient_Id })
                .ForeignKey("dbo.BillingPriceRules", t => t.BillingPriceRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.Patients", t => t.Patient_Id, cascadeDelete: true)
                .Index(t => t.BillingPriceRule_Id)
                .Index(t => t.Patient_Id);
            
            CreateTable(
                "dbo.M2MBillingPriceRulePayer",
                c => new
                    {
                        BillingPriceRule_Id = c.Int(nullable: false),
                        BillingPayer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPriceRule_Id, t.BillingPayer_Id })
                .ForeignKey("dbo.BillingPriceRules", t => t.BillingPriceRule_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingPayers", t => t.BillingPayer_Id, cascadeDelete: true)
                .Index(t => t.BillingPriceRule_Id)
                .Index(t => t.BillingPayer_Id);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.BillingPriceRules", "TravelFeeId", "dbo.BillingTravelFees");
            DropForeignKey("dbo.BillingPriceRules", "TestId", "dbo.Tests");
            DropForeignKey("dbo.BillingPriceRules", "SensitivityId", "dbo.BillingSensitivities");
            DropForeignKey("dbo.BillingPriceRules", "ProcedureId", "dbo.Procedures");
            DropForeignKey("dbo.M2MBillingPriceRulePayer", "BillingPayer_Id", "dbo.BillingPayers");
            DropForeignKey("dbo.M2MBillingPriceRulePayer", "BillingPriceRule_Id", "dbo.BillingPriceRules");
            DropForeignKey("dbo.M2MBillingPriceRulePatient", "Patient_Id", "dbo.Patients");
            DropForeignKey("dbo.M2MBillingPriceRulePatient", "BillingPriceRule_Id", "dbo.BillingPriceRules");
            DropForeignKey("dbo.BillingPriceRules", "OrganismId", "dbo.Organism");
            DropForeignKey("dbo.M2MBillingPriceRuleClient", "Client_Id", "dbo.Clients");
            DropForeignKey("dbo.M2MBillingPriceRuleClient", "BillingPriceRule_Id", "dbo.BillingPriceRules");
            DropForeignKey("dbo.M2MBillingPriceRuleBillType", "BillingBillType_Id", "dbo.BillingBillTypes");
            DropForeignKey("dbo.M2MBillingPriceRuleBillType", "BillingPriceRule_Id", "dbo.BillingPriceRules");
            DropForeignKey("dbo.BillingPriceRules", "AdditionalFeeId", "dbo.BillingAditionalFees");
            DropIndex("dbo.M2MBillingPriceRulePayer", new[] { "BillingPayer_Id" });
            DropIndex("dbo.M2MBillingPriceRulePayer", new[] { "BillingPriceRule_Id" });
            DropIndex("dbo.M2MBillingPriceRulePatient", new[] { "Patient_Id" });
            DropIndex("dbo.M2MBillingPriceRulePatient", new[] { "BillingPriceRule_Id" });
            DropIndex("dbo.M2MBillingPriceRuleClient", new[] { "Client_Id" });
            DropIndex("dbo.M2MBillingPriceRuleClient", new[] { "BillingPriceRule_Id" });
            DropIndex("dbo.M2MBillingPriceRuleBillType", new[] { "BillingBillType_Id" });
            DropIndex("dbo.M2MBillingPriceRuleBillType", new[] { "BillingPriceRule_Id" });
            DropIndex("dbo.BillingPriceRules", new[] { "SensitivityId" });
            DropIndex("dbo.BillingPriceRules", new[] { "OrganismId" });
            DropIndex("dbo.BillingPriceRules", new[] { "TravelFeeId" });
            DropIndex("dbo.BillingPriceRules", new[] { "ProcedureId" });
            DropIndex("dbo.BillingPriceRules", new[] { "AdditionalFeeId" });
            DropIndex("dbo.BillingPriceRules", new[] { "TestId" });
            DropTable("dbo.M2MBillingPriceRulePayer");
            DropTable("dbo.M2MBillingPriceRulePatient");
            DropTable("dbo.M2MBillingPriceRuleClient");
            DropTable("dbo.M2MBillingPriceRuleBillType");
            DropTable("dbo.BillingPriceRules");
        }
    }
}
