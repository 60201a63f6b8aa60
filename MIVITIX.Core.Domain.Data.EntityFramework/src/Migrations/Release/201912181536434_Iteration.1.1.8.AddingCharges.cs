namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddingCharges : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddingCharges));
        
        public override void Up()
        {
            CreateTable(
            "dbo.M2MBillingPermittedDiagnosisBillingDiagnosis", 
            c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    BillingPermittedDiagnosisId = c.Int(nullable: false), BillingDiagnosisId = c.Int(nullable: false), RuleNumber = c.Int(nullable: false),
                    IsDeleted = c.Boolean(nullable: false), CreateDate = c.DateTime(), ModifiedDate = c.DateTime(),
                    RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPermittedDiagnosis", t => t.BillingPermittedDiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.BillingDiagnosis", t => t.BillingDiagnosisId, cascadeDelete: true)
                .Index(t => t.BillingPermittedDiagnosisId)
                .Index(t => t.BillingDiagnosisId);
            
            CreateTable(
            "dbo.M2MAntibioticGroupSensitivity", 
            c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    AntibioticGroupId = c.Int(nullable: false), SensitivityId = c.Int(nullable: false), IsDeleted = c.Boolean(nullable: false), CreateDate = c.DateTime(), ModifiedDate = c.DateTime(),
                    RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AntibioticGroups", t => t.AntibioticGroupId, cascadeDelete: true)
                .ForeignKey("dbo.BillingSensitivities", t => t.SensitivityId, cascadeDelete: true)
                .Index(t => t.AntibioticGroupId)
                .Index(t => t.SensitivityId);
            
            CreateTable(
            "dbo.M2MBillingTravelFeeOrder", 
            c => new
                {
                    Id = c.Int(nullable: false, identity: true),
                    OrderId = c.Int(nullable: false), TravelFeeId = c.Int(nullable: false), Quantity = c.Int(nullable: false),
                    IsDeleted = c.Boolean(nullable: false), CreateDate = c.DateTime(), ModifiedDate = c.DateTime(),
                    RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .ForeignKey("dbo.BillingTravelFees", t => t.TravelFeeId, cascadeDelete: true)
                .Index(t => t.OrderId)
                .Index(t => t.TravelFeeId);
            
            CreateTable(
            "dbo.Charges", 
            c => new
                {
                    Id = c.Int(nullable: false, identity: true), OrderId = c.Int(nullable: false),
                    ChargeStateId = c.Int(), OrderingPhysicianId = c.Int(nullable: false), UnitPrice = c.Decimal(nullable: false, precision: 18, scale: 2), ReferenceId = c.Int(nullable: false),
                    Reviewed = c.Boolean(nullable: false), CreateDate = c.DateTime(), ModifiedDate = c.DateTime(), RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    CptCode_Id = c.Int(),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingCptCodes", t => t.CptCode_Id)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .ForeignKey("dbo.Physicians", t => t.OrderingPhysicianId)
                .Index(t => t.OrderId)
                .Index(t => t.OrderingPhysicianId)
                .Index(t => t.CptCode_Id);
            
            CreateTable(
            "dbo.ChargeInsuranceDiagnosis", 
            c => new
                {
                    Id = c.Int(nullable: false), PermittedDiagnosis1Id = c.Int(),
                    PermittedDiagnosis2Id = c.Int(), PermittedDiagnosis3Id = c.Int(), PermittedDiagnosis4Id = c.Int(),
                    PermittedDiagnosisRuleId = c.Int(), IsDeleted = c.Boolean(nullable: false), CreateDate = c.DateTime(), ModifiedDate = c.DateTime(), RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.PermittedDiagnosis1Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.PermittedDiagnosis2Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.PermittedDiagnosis3Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.PermittedDiagnosis4Id)
                .ForeignKey("dbo.BillingPermittedDiagnosis", t => t.PermittedDiagnosisRuleId)
                .Index(t => t.Id)
                .Index(t => t.PermittedDiagnosis1Id)
                .Index(t => t.PermittedDiagnosis2Id)
                .Index(t => t.PermittedDiagnosis3Id)
                .Index(t => t.PermittedDiagnosis4Id)
                .Index(t => t.PermittedDiagnosisRuleId);
            
            CreateTable(
            "dbo.ChargeInternalComments", 
            c => new
                {
                    Id = c.Int(nullable: false, identity: true), ChargeId = c.Int(nullable: false), Remark = c.String(),
                    CommentDate = c.DateTime(nullable: false), ParentCommentId = c.Int(), Title = c.String(maxLength: 100), EmployeeId = c.Int(nullable: false),
                    IsDeleted = c.Boolean(nullable: false), CreateDate = c.DateTime(), ModifiedDate = c.DateTime(),
                    RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Employees", t => t.EmployeeId)
                .ForeignKey("dbo.Charges", t => t.ChargeId, cascadeDelete: true)
                .Index(t => t.ChargeId)
                .Index(t => t.EmployeeId);
            
            CreateTable(
            "dbo.ChargeInsuranceModifiers", 
            c => new
                {
                    Id = c.Int(nullable: false), Modifier1Id = c.Int(), Modifier2Id = c.Int(), Modifier3Id = c.Int(),
                    Modifier4Id = c.Int(), IsDeleted = c.Boolean(nullable: false), CreateDate = c.DateTime(), ModifiedDate = c.DateTime(), RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.BillingModifiers", t => t.Modifier1Id)
                .ForeignKey("dbo.BillingModifiers", t => t.Modifier2Id)
                .ForeignKey("dbo.BillingModifiers", t => t.Modifier3Id)
                .ForeignKey("dbo.BillingModifiers", t => t.Modifier4Id)
                .Index(t => t.Id)
                .Index(t => t.Modifier1Id)
                .Index(t => t.Modifier2Id)
                .Index(t => t.Modifier3Id)
                .Index(t => t.Modifier4Id);
            
            CreateTable(
            "dbo.ChargeCptCodes", 
            c => new
                {
                    Id = c.Int(nullable: false, identity: true), CptCodeId = c.Int(), IsDeleted = c.Boolean(nullable: false), CreateDate = c.DateTime(), ModifiedDate = c.DateTime(),
                    RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"), Charge_Id = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Charge_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingCptCodes", t => t.CptCodeId)
                .Index(t => t.CptCodeId)
                .Index(t => t.Charge_Id);
            
            CreateTable(
            "dbo.AdditionalFeeCharges", 
            c => new
                {
                    Id = c.Int(nullable: false), AdditionalFeeId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.BillingAditionalFees", t => t.AdditionalFeeId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.AdditionalFeeId);
            
            CreateTable(
            "dbo.BillingRuleCharges", 
            c => new
                {
                    Id = c.Int(nullable: false), BillingRuleId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.BBillingRules", t => t.BillingRuleId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.BillingRuleId);
            
            CreateTable("dbo.OrganismCharges", 
            c => new
                {
                    Id = c.Int(nullable: false), OrganismId = c.Int(nullable: false), TestId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.Organism", t => t.OrganismId, cascadeDelete: true)
                .ForeignKey("dbo.Tests", t => t.TestId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.OrganismId)
                .Index(t => t.TestId);
            
            CreateTable(
            "dbo.ProcedureCharges", 
            c => new
                {
                    Id = c.Int(nullable: false), ProcedureId = c.Int(nullable: false), TestId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.Procedures", t => t.ProcedureId, cascadeDelete: true)
                .ForeignKey("dbo.Tests", t => t.TestId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.ProcedureId)
                .Index(t => t.TestId);
            
            CreateTable(
            "dbo.SensitivityCharges", 
            c => new
                {
                    Id = c.Int(nullable: false), OrganismId = c.Int(nullable: false), SensitivityId = c.Int(nullable: false), TestId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.BillingSensitivities", t => t.SensitivityId, cascadeDelete: true)
                .ForeignKey("dbo.Organism", t => t.OrganismId, cascadeDelete: true)
                .ForeignKey("dbo.Tests", t => t.TestId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.SensitivityId)
                .Index(t => t.OrganismId)
                .Index(t => t.TestId);
            
            CreateTable(
            "dbo.TestCharges", 
            c => new
                {
                    Id = c.Int(nullable: false), TestId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.Tests", t => t.TestId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.TestId);
            
            CreateTable("dbo.TravelFeeCharges", 
            c => new
                {
                    Id = c.Int(nullable: false), TravelFeeId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.Id)
                .ForeignKey("dbo.BillingTravelFees", t => t.TravelFeeId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.TravelFeeId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TravelFeeCharges", "TravelFeeId", "dbo.BillingTravelFees");
            DropForeignKey("dbo.TravelFeeCharges", "Id", "dbo.Charges");
            DropForeignKey("dbo.TestCharges", "TestId", "dbo.Tests");
            DropForeignKey("dbo.TestCharges", "Id", "dbo.Charges");
            DropForeignKey("dbo.SensitivityCharges", "TestId", "dbo.Tests");
            DropForeignKey("dbo.SensitivityCharges", "OrganismId", "dbo.Organism");
            DropForeignKey("dbo.SensitivityCharges", "SensitivityId", "dbo.BillingSensitivities");
            DropForeignKey("dbo.SensitivityCharges", "Id", "dbo.Charges");
            DropForeignKey("dbo.ProcedureCharges", "TestId", "dbo.Tests");
            DropForeignKey("dbo.ProcedureCharges", "ProcedureId", "dbo.Procedures");
            DropForeignKey("dbo.ProcedureCharges", "Id", "dbo.Charges");
            DropForeignKey("dbo.OrganismCharges", "TestId", "dbo.Tests");
            DropForeignKey("dbo.OrganismCharges", "OrganismId", "dbo.Organism");
            DropForeignKey("dbo.OrganismCharges", "Id", "dbo.Charges");
            DropForeignKey("dbo.BillingRuleCharges", "BillingRuleId", "dbo.BBillingRules");
            DropForeignKey("dbo.BillingRuleCharges", "Id", "dbo.Charges");
            DropForeignKey("dbo.AdditionalFeeCharges", "AdditionalFeeId", "dbo.BillingAditionalFees");
            DropForeignKey("dbo.AdditionalFeeCharges", "Id", "dbo.Charges");
            DropForeignKey("dbo.ChargeCptCodes", "CptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.ChargeCptCodes", "Charge_Id", "dbo.Charges");
            DropForeignKey("dbo.ChargeInsuranceDiagnosis", "PermittedDiagnosisRuleId", "dbo.BillingPermittedDiagnosis");
            DropForeignKey("dbo.ChargeInsuranceDiagnosis", "PermittedDiagnosis4Id", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.ChargeInsuranceDiagnosis", "PermittedDiagnosis3Id", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.ChargeInsuranceDiagnosis", "PermittedDiagnosis2Id", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.ChargeInsuranceDiagnosis", "PermittedDiagnosis1Id", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.ChargeInsuranceDiagnosis", "Id", "dbo.Charges");
            DropForeignKey("dbo.Charges", "OrderingPhysicianId", "dbo.Physicians");
            DropForeignKey("dbo.Charges", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.ChargeInsuranceModifiers", "Modifier4Id", "dbo.BillingModifiers");
            DropForeignKey("dbo.ChargeInsuranceModifiers", "Modifier3Id", "dbo.BillingModifiers");
            DropForeignKey("dbo.ChargeInsuranceModifiers", "Modifier2Id", "dbo.BillingModifiers");
            DropForeignKey("dbo.ChargeInsuranceModifiers", "Modifier1Id", "dbo.BillingModifiers");
            DropForeignKey("dbo.ChargeInsuranceModifiers", "Id", "dbo.Charges");
            DropForeignKey("dbo.ChargeInternalComments", "ChargeId", "dbo.Charges");
            DropForeignKey("dbo.ChargeInternalComments", "EmployeeId", "dbo.Employees");
            DropForeignKey("dbo.Charges", "CptCode_Id", "dbo.BillingCptCodes");
            DropForeignKey("dbo.M2MBillingTravelFeeOrder", "TravelFeeId", "dbo.BillingTravelFees");
            DropForeignKey("dbo.M2MBillingTravelFeeOrder", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.M2MAntibioticGroupSensitivity", "SensitivityId", "dbo.BillingSensitivities");
            DropForeignKey("dbo.M2MAntibioticGroupSensitivity", "AntibioticGroupId", "dbo.AntibioticGroups");
            DropForeignKey("dbo.M2MBillingPermittedDiagnosisBillingDiagnosis", "BillingDiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingPermittedDiagnosisBillingDiagnosis", "BillingPermittedDiagnosisId", "dbo.BillingPermittedDiagnosis");
            DropIndex("dbo.TravelFeeCharges", new[] {"TravelFeeId"});
            DropIndex("dbo.TravelFeeCharges", new[] {"Id"});
            DropIndex("dbo.TestCharges", new[] {"TestId"});
            DropIndex("dbo.TestCharges", new[] {"Id"});
            DropIndex("dbo.SensitivityCharges", new[] {"TestId"});
            DropIndex("dbo.SensitivityCharges", new[] {"OrganismId"});
            DropIndex("dbo.SensitivityCharges", new[] {"SensitivityId"});
            DropIndex("dbo.SensitivityCharges", new[] {"Id"});
            DropIndex("dbo.ProcedureCharges", new[] {"TestId"});
            DropIndex("dbo.ProcedureCharges", new[] {"ProcedureId"});
            DropIndex("dbo.ProcedureCharges", new[] {"Id"});
            DropIndex("dbo.OrganismCharges", new[] {"TestId"});
            DropIndex("dbo.OrganismCharges", new[] {"OrganismId"});
            DropIndex("dbo.OrganismCharges", new[] {"Id"});
            DropIndex("dbo.BillingRuleCharges", new[] {"BillingRuleId"});
            DropIndex("dbo.BillingRuleCharges", new[] {"Id"});
            DropIndex("dbo.AdditionalFeeCharges", new[] {"AdditionalFeeId"});
            DropIndex("dbo.AdditionalFeeCharges", new[] {"Id"});
            DropIndex("dbo.ChargeCptCodes", new[] {"Charge_Id"});
            DropIndex("dbo.ChargeCptCodes", new[] {"CptCodeId"});
            DropIndex("dbo.ChargeInsuranceModifiers", new[] {"Modifier4Id"});
            DropIndex("dbo.ChargeInsuranceModifiers", new[] {"Modifier3Id"});
            DropIndex("dbo.ChargeInsuranceModifiers", new[] {"Modifier2Id"});
            DropIndex("dbo.ChargeInsuranceModifiers", new[] {"Modifier1Id"});
            DropIndex("dbo.ChargeInsuranceModifiers", new[] {"Id"});
            DropIndex("dbo.ChargeInternalComments", new[] {"EmployeeId"});
            DropIndex("dbo.ChargeInternalComments", new[] {"ChargeId"});
            DropIndex("dbo.ChargeInsuranceDiagnosis", new[] {"PermittedDiagnosisRuleId"});
            DropIndex("dbo.ChargeInsuranceDiagnosis", new[] {"PermittedDiagnosis4Id"});
            DropIndex("dbo.ChargeInsuranceDiagnosis", new[] {"PermittedDiagnosis3Id"});
            DropIndex("dbo.ChargeInsuranceDiagnosis", new[] {"PermittedDiagnosis2Id"});
            DropIndex("dbo.ChargeInsuranceDiagnosis", new[] {"PermittedDiagnosis1Id"});
            DropIndex("dbo.ChargeInsuranceDiagnosis", new[] {"Id"});
            DropIndex("dbo.Charges", new[] {"CptCode_Id"});
            DropIndex("dbo.Charges", new[] {"OrderingPhysicianId"});
            DropIndex("dbo.Charges", new[] {"OrderId"});
            DropIndex("dbo.M2MBillingTravelFeeOrder", new[] {"TravelFeeId"});
            DropIndex("dbo.M2MBillingTravelFeeOrder", new[] {"OrderId"});
            DropIndex("dbo.M2MAntibioticGroupSensitivity", new[] {"SensitivityId"});
            DropIndex("dbo.M2MAntibioticGroupSensitivity", new[] {"AntibioticGroupId"});
            DropIndex("dbo.M2MBillingPermittedDiagnosisBillingDiagnosis", new[] {"BillingDiagnosisId"});
            DropIndex("dbo.M2MBillingPermittedDiagnosisBillingDiagnosis", new[] {"BillingPermittedDiagnosisId"});
            DropTable("dbo.TravelFeeCharges");
            DropTable("dbo.TestCharges");
            DropTable("dbo.SensitivityCharges");
            DropTable("dbo.ProcedureCharges");
            DropTable("dbo.OrganismCharges");
            DropTable("dbo.BillingRuleCharges");
            DropTable("dbo.AdditionalFeeCharges");
            DropTable("dbo.ChargeCptCodes");
            DropTable("dbo.ChargeInsuranceModifiers");
            DropTable("dbo.ChargeInternalComments");
            DropTable("dbo.ChargeInsuranceDiagnosis");
            DropTable("dbo.Charges");
            DropTable("dbo.M2MBillingTravelFeeOrder");
            DropTable("dbo.M2MAntibioticGroupSensitivity");
            DropTable("dbo.M2MBillingPermittedDiagnosisBillingDiagnosis");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201912181536434_Iteration.1.1.8.AddingCharges"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
