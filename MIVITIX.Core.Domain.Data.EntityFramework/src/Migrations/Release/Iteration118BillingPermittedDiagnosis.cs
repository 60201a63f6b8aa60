namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118BillingPermittedDiagnosis : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118BillingPermittedDiagnosis));
        
        string IMigrationMetadata.Id
        {
            get { return "201909161757336_Iteration.1.1.8.BillingPermittedDiagnosis"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            this.CreateTable(
                "dbo.BillingPermittedDiagnosis",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        NormDenied = c.String(nullable: false, maxLength: 100),
                        CptCodeId = c.Int(nullable: false),
                        NormPaid = c.String(),
                        OutPtPricingMethodology = c.Int(),
                        InpatientStatus = c.Boolean(nullable: false),
                        IsMedicareAdmission = c.Boolean(nullable: false),
                        IsTrauma = c.Boolean(nullable: false),
                        MedicareAdmissionTypeId = c.Int(),
                        MedicareNoncoveredLevelOfCareId = c.Int(),
                        MedicarePaymentLevelId = c.Int(),
                        DragLevelOfCareId = c.Int(),
                        NormNotReportable = c.Int(),
                        AdmissionSourceId = c.Int(),
                        AuthRequired = c.Boolean(nullable: false),
                        EffectiveDate = c.DateTime(),
                        EndDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingCptCodes", t => t.CptCodeId)
                .Index(t => t.CptCodeId);
            
            this.CreateTable(
                "dbo.M2MBillingPermittedDiagnosisBillType",
                c => new
                    {
                        BillingPermittedDiagnosis_Id = c.Int(nullable: false),
                        BillingBillType_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPermittedDiagnosis_Id, t.BillingBillType_Id })
                .ForeignKey("dbo.BillingPermittedDiagnosis", t => t.BillingPermittedDiagnosis_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingBillTypes", t => t.BillingBillType_Id, cascadeDelete: true)
                .Index(t => t.BillingPermittedDiagnosis_Id)
                .Index(t => t.BillingBillType_Id);
            
            this.CreateTable(
                "dbo.M2MBillingPermittedDiagnosisClient",
                c => new
                    {
                        BillingPermittedDiagnosis_Id = c.Int(nullable: false),
                        Client_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPermittedDiagnosis_Id, t.Client_Id })
                .ForeignKey("dbo.BillingPermittedDiagnosis", t => t.BillingPermittedDiagnosis_Id, cascadeDelete: true)
                .ForeignKey("dbo.Clients", t => t.Client_Id, cascadeDelete: true)
                .Index(t => t.BillingPermittedDiagnosis_Id)
                .Index(t => t.Client_Id);
            
            this.CreateTable(
                "dbo.M2MBillingPermittedDiagnosisDiagnosis",
                c => new
                    {
                        BillingPermittedDiagnosis_Id = c.Int(nullable: false),
                        BillingDiagnosis_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPermittedDiagnosis_Id, t.BillingDiagnosis_Id })
                .ForeignKey("dbo.BillingPermittedDiagnosis", t => t.BillingPermittedDiagnosis_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingDiagnosis", t => t.BillingDiagnosis_Id, cascadeDelete: true)
                .Index(t => t.BillingPermittedDiagnosis_Id)
                .Index(t => t.BillingDiagnosis_Id);
            
            this.CreateTable(
                "dbo.M2MBillingPermittedDiagnosisPayer",
                c => new
                    {
                        BillingPermittedDiagnosis_Id = c.Int(nullable: false),
                        BillingPayer_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPermittedDiagnosis_Id, t.BillingPayer_Id })
                .ForeignKey("dbo.BillingPermittedDiagnosis", t => t.BillingPermittedDiagnosis_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingPayers", t => t.BillingPayer_Id, cascadeDelete: true)
                .Index(t => t.BillingPermittedDiagnosis_Id)
                .Index(t => t.BillingPayer_Id);
            
        }
        
        public override void Down()
        {
            this.DropForeignKey("dbo.M2MBillingPermittedDiagnosisPayer", "BillingPayer_Id", "dbo.BillingPayers");
            this.DropForeignKey("dbo.M2MBillingPermittedDiagnosisPayer", "BillingPermittedDiagnosis_Id", "dbo.BillingPermittedDiagnosis");
            this.DropForeignKey("dbo.M2MBillingPermittedDiagnosisDiagnosis", "BillingDiagnosis_Id", "dbo.BillingDiagnosis");
            this.DropForeignKey("dbo.M2MBillingPermittedDiagnosisDiagnosis", "BillingPermittedDiagnosis_Id", "dbo.BillingPermittedDiagnosis");
            this.DropForeignKey("dbo.BillingPermittedDiagnosis", "CptCodeId", "dbo.BillingCptCodes");
            this.DropForeignKey("dbo.M2MBillingPermittedDiagnosisClient", "Client_Id", "dbo.Clients");
            this.DropForeignKey("dbo.M2MBillingPermittedDiagnosisClient", "BillingPermittedDiagnosis_Id", "dbo.BillingPermittedDiagnosis");
            this.DropForeignKey("dbo.M2MBillingPermittedDiagnosisBillType", "BillingBillType_Id", "dbo.BillingBillTypes");
            this.DropForeignKey("dbo.M2MBillingPermittedDiagnosisBillType", "BillingPermittedDiagnosis_Id", "dbo.BillingPermittedDiagnosis");
            this.DropIndex("dbo.M2MBillingPermittedDiagnosisPayer", new[] { "BillingPayer_Id" });
            this.DropIndex("dbo.M2MBillingPermittedDiagnosisPayer", new[] { "BillingPermittedDiagnosis_Id" });
            this.DropIndex("dbo.M2MBillingPermittedDiagnosisDiagnosis", new[] { "BillingDiagnosis_Id" });
            this.DropIndex("dbo.M2MBillingPermittedDiagnosisDiagnosis", new[] { "BillingPermittedDiagnosis_Id" });
            this.DropIndex("dbo.M2MBillingPermittedDiagnosisClient", new[] { "Client_Id" });
            this.DropIndex("dbo.M2MBillingPermittedDiagnosisClient", new[] { "BillingPermittedDiagnosis_Id" });
            this.DropIndex("dbo.M2MBillingPermittedDiagnosisBillType", new[] { "BillingBillType_Id" });
            this.DropIndex("dbo.M2MBillingPermittedDiagnosisBillType", new[] { "BillingPermittedDiagnosis_Id" });
            this.DropIndex("dbo.BillingPermittedDiagnosis", new[] { "CptCodeId" });
            this.DropTable("dbo.M2MBillingPermittedDiagnosisPayer");
            this.DropTable("dbo.M2MBillingPermittedDiagnosisDiagnosis");
            this.DropTable("dbo.M2MBillingPermittedDiagnosisClient");
            this.DropTable("dbo.M2MBillingPermittedDiagnosisBillType");
            this.DropTable("dbo.BillingPermittedDiagnosis");
        }
    }
}
