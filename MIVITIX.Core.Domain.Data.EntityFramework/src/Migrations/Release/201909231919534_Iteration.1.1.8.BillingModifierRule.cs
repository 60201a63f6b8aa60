    namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
        using System;
        using System.Data.Entity.Migrations;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
        public sealed class Iteration118BillingModifierRule : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata {
            
            private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118BillingModifierRule));
            
            string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id {
                get { return "201909231919534_Iteration.1.1.8.BillingModifierRule"; }
            }
            
            string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source {
                get { return null; }
            }
            
            string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target {
                get { return this.Resources.GetString("Target"); }
            }
            
            public override void Up() {
                this.CreateTable(
                    "dbo.BillingModifierRules",
                    c => new
                        {
                            Id = c.Int(nullable: false, identity: true),
                            RuleName = c.String(nullable: false, maxLength: 100),
                            AlwaysTrue = c.Boolean(nullable: false),
                            ApplyToAllClients = c.Boolean(nullable: false),
                            ApplyToAllBillTypes = c.Boolean(nullable: false),
                            ApplyToAllPatients = c.Boolean(nullable: false),
                            ApplyToAllTests = c.Boolean(nullable: false),
                            ApplyToAllModifiers = c.Boolean(nullable: false),
                            ApplyToAllOrganisms = c.Boolean(nullable: false),
                            Comments = c.String(),
                            AdditionalFeeId = c.Int(nullable: false),
                            TestId = c.Int(nullable: false),
                            ProcedureId = c.Int(nullable: false),
                            SensitivityId = c.Int(nullable: false),
                            TravelFeeId = c.Int(nullable: false),
                            OrganismId = c.Int(nullable: false),
                            IsActive = c.Boolean(nullable: false),
                            CreatedBy = c.Int(nullable: false),
                            CreatedOn = c.DateTime(),
                            LastModifiedBy = c.Int(nullable: false),
                            LastModifiedOn = c.DateTime(),
                            IsDeleted = c.Boolean(nullable: false),
                            DeletedBy = c.Int(),
                            DeletedOn = c.DateTime(),
                            RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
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
                    .Index(t => t.OrganismId)
                    .Index(t => t.TravelFeeId)
                    .Index(t => t.ProcedureId)
                    .Index(t => t.SensitivityId);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleBillType",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            BillingBillType_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.BillingBillType_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.BillingBillTypes", t => t.BillingBillType_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.BillingBillType_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleClient",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            Client_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.Client_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.Clients", t => t.Client_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.Client_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleAdditionalFee",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            BillingAditionalFee_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.BillingAditionalFee_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.BillingAditionalFees", t => t.BillingAditionalFee_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.BillingAditionalFee_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleOrganism",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            Organism_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.Organism_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.Organism", t => t.Organism_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.Organism_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleProcedures",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            Procedure_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.Procedure_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.Procedures", t => t.Procedure_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.Procedure_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleSensitivity",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            BillingSensitivity_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.BillingSensitivity_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.BillingSensitivities", t => t.BillingSensitivity_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.BillingSensitivity_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleTest",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            Test_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.Test_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.Tests", t => t.Test_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.Test_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleTravelFee",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            BillingTravelFee_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.BillingTravelFee_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.BillingTravelFees", t => t.BillingTravelFee_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.BillingTravelFee_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRuleModifier",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            BillingModifier_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.BillingModifier_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.BillingModifiers", t => t.BillingModifier_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.BillingModifier_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRulePatient",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            Patient_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.Patient_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.Patients", t => t.Patient_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.Patient_Id);
                
                this.CreateTable(
                    "dbo.M2MBillingModifierRulePayer",
                    c => new
                        {
                            BillingModifierRule_Id = c.Int(nullable: false),
                            BillingPayer_Id = c.Int(nullable: false),
                        })
                    .PrimaryKey(t => new { t.BillingModifierRule_Id, t.BillingPayer_Id })
                    .ForeignKey("dbo.BillingModifierRules", t => t.BillingModifierRule_Id, cascadeDelete: true)
                    .ForeignKey("dbo.BillingPayers", t => t.BillingPayer_Id, cascadeDelete: true)
                    .Index(t => t.BillingModifierRule_Id)
                    .Index(t => t.BillingPayer_Id);
                
            }
            
            public override void Down() {
                this.DropForeignKey("dbo.BillingModifierRules", "TravelFeeId", "dbo.BillingTravelFees");
                this.DropForeignKey("dbo.BillingModifierRules", "TestId", "dbo.Tests");
                this.DropForeignKey("dbo.BillingModifierRules", "SensitivityId", "dbo.BillingSensitivities");
                this.DropForeignKey("dbo.BillingModifierRules", "ProcedureId", "dbo.Procedures");
                this.DropForeignKey("dbo.M2MBillingModifierRulePayer", "BillingPayer_Id", "dbo.BillingPayers");
                this.DropForeignKey("dbo.M2MBillingModifierRulePayer", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRulePatient", "Patient_Id", "dbo.Patients");
                this.DropForeignKey("dbo.M2MBillingModifierRulePatient", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.BillingModifierRules", "OrganismId", "dbo.Organism");
                this.DropForeignKey("dbo.M2MBillingModifierRuleModifier", "BillingModifier_Id", "dbo.BillingModifiers");
                this.DropForeignKey("dbo.M2MBillingModifierRuleModifier", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRuleTravelFee", "BillingTravelFee_Id", "dbo.BillingTravelFees");
                this.DropForeignKey("dbo.M2MBillingModifierRuleTravelFee", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRuleTest", "Test_Id", "dbo.Tests");
                this.DropForeignKey("dbo.M2MBillingModifierRuleTest", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRuleSensitivity", "BillingSensitivity_Id", "dbo.BillingSensitivities");
                this.DropForeignKey("dbo.M2MBillingModifierRuleSensitivity", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRuleProcedures", "Procedure_Id", "dbo.Procedures");
                this.DropForeignKey("dbo.M2MBillingModifierRuleProcedures", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRuleOrganism", "Organism_Id", "dbo.Organism");
                this.DropForeignKey("dbo.M2MBillingModifierRuleOrganism", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRuleAdditionalFee", "BillingAditionalFee_Id", "dbo.BillingAditionalFees");
                this.DropForeignKey("dbo.M2MBillingModifierRuleAdditionalFee", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRuleClient", "Client_Id", "dbo.Clients");
                this.DropForeignKey("dbo.M2MBillingModifierRuleClient", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.M2MBillingModifierRuleBillType", "BillingBillType_Id", "dbo.BillingBillTypes");
                this.DropForeignKey("dbo.M2MBillingModifierRuleBillType", "BillingModifierRule_Id", "dbo.BillingModifierRules");
                this.DropForeignKey("dbo.BillingModifierRules", "AdditionalFeeId", "dbo.BillingAditionalFees");
                this.DropIndex("dbo.M2MBillingModifierRulePayer", new[] { "BillingPayer_Id" });
                this.DropIndex("dbo.M2MBillingModifierRulePayer", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRulePatient", new[] { "Patient_Id" });
                this.DropIndex("dbo.M2MBillingModifierRulePatient", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleModifier", new[] { "BillingModifier_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleModifier", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleTravelFee", new[] { "BillingTravelFee_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleTravelFee", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleTest", new[] { "Test_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleTest", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleSensitivity", new[] { "BillingSensitivity_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleSensitivity", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleProcedures", new[] { "Procedure_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleProcedures", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleOrganism", new[] { "Organism_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleOrganism", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleAdditionalFee", new[] { "BillingAditionalFee_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleAdditionalFee", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleClient", new[] { "Client_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleClient", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleBillType", new[] { "BillingBillType_Id" });
                this.DropIndex("dbo.M2MBillingModifierRuleBillType", new[] { "BillingModifierRule_Id" });
                this.DropIndex("dbo.BillingModifierRules", new[] { "SensitivityId" });
                this.DropIndex("dbo.BillingModifierRules", new[] { "OrganismId" });
                this.DropIndex("dbo.BillingModifierRules", new[] { "TravelFeeId" });
                this.DropIndex("dbo.BillingModifierRules", new[] { "ProcedureId" });
                this.DropIndex("dbo.BillingModifierRules", new[] { "AdditionalFeeId" });
                this.DropIndex("dbo.BillingModifierRules", new[] { "TestId" });
                this.DropTable("dbo.M2MBillingModifierRulePayer");
                this.DropTable("dbo.M2MBillingModifierRulePatient");
                this.DropTable("dbo.M2MBillingModifierRuleModifier");
                this.DropTable("dbo.M2MBillingModifierRuleTravelFee");
                this.DropTable("dbo.M2MBillingModifierRuleTest");
                this.DropTable("dbo.M2MBillingModifierRuleSensitivity");
                this.DropTable("dbo.M2MBillingModifierRuleProcedures");
                this.DropTable("dbo.M2MBillingModifierRuleOrganism");
                this.DropTable("dbo.M2MBillingModifierRuleAdditionalFee");
                this.DropTable("dbo.M2MBillingModifierRuleClient");
                this.DropTable("dbo.M2MBillingModifierRuleBillType");
                this.DropTable("dbo.BillingModifierRules");
            }
        }
    }
