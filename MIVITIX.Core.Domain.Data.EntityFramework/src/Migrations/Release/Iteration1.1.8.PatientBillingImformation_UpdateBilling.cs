namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118PatientBillingImformation_UpdateBilling : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118PatientBillingImformation_UpdateBilling));
        
        string IMigrationMetadata.Id
        {
            get { return "201910141920480_Iteration.1.1.8.PatientBillingImformation_UpdateBilling"; }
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
            CreateTable(
                "dbo.M2MOrderBillingInformation",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OrderId = c.Int(nullable: false),
                        BillingId = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false, defaultValue: true),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PatientBillingInformations", t => t.BillingId)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .Index(t => t.OrderId, unique: true)
                .Index(t => t.BillingId);
            
            CreateTable(
                "dbo.PatientBillingInformations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PatientId = c.Int(nullable: false),
                        BillTypeId = c.Int(),
                        PayerId = c.Int(),
                        ReleaseInformationIndicator = c.Boolean(nullable: false),
                        HoldEffectiveDate = c.DateTime(),
                        DefaultWriteOff = c.Boolean(nullable: false),
                        PayerPlanSequence = c.Int(),
                        InsuranceModeIndicator = c.Int(),
                        PrimaryPolicyNumber = c.String(maxLength: 50),
                        SecondaryPolicyNumber = c.String(maxLength: 50),
                        TertiaryPolicyNumber = c.String(maxLength: 50),
                        InsuredSocialSecurityNumber = c.String(maxLength: 50),
                        InsuredFirstName = c.String(maxLength: 50),
                        InsuredLastName = c.String(maxLength: 100),
                        InsuredPaid = c.Decimal(nullable: false, precision: 18, scale: 2),
                        InsuredAddressLineOne = c.String(maxLength: 50),
                        InsuredAddressLineTwo = c.String(maxLength: 50),
                        InsuredGender = c.Int(nullable: false),
                        InsuredRelationshipToPatient = c.Int(nullable: false),
                        InsuredEmployerName = c.String(maxLength: 50),
                        InsuredDateOfBirth = c.DateTime(),
                        PayManagementIndicator = c.Int(nullable: false),
                        RelationshipIndicator = c.Int(nullable: false),
                        GroupPolicyNumber = c.String(maxLength: 50),
                        GroupName = c.String(maxLength: 250),
                        PriorAuthCode = c.String(maxLength: 50),
                        ServiceCode = c.String(maxLength: 50),
                        ExpandedRelationshipCode = c.Int(nullable: false),
                        ClaimFilingIndicator = c.Int(nullable: false),
                        TypeOfPolicyCoverage = c.Int(nullable: false),
                        MedigapPlanType = c.Int(nullable: false),
                        GroupNumber = c.String(maxLength: 4),
                        AsOfDate = c.DateTime(),
                        ReasonForMedicare = c.String(maxLength: 50),
                        PolicyEffectiveDate = c.DateTime(),
                        PolicyExpireDate = c.DateTime(),
                        InsuredPhone = c.Int(nullable: false),
                        DisableCoverage = c.Boolean(nullable: false),
                        HaveSecondaryInsurance = c.Boolean(nullable: false),
                        InsuredAddressIndicator = c.Int(nullable: false),
                        EligibilityDateTime = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                        InsuredCityId = c.Int(),
                        InsuredCountryId = c.Int(),
                        InsuredStateId = c.Int(),
                        InsuredZipCodeId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillTypes", t => t.BillTypeId)
                .ForeignKey("dbo.Cities", t => t.InsuredCityId)
                .ForeignKey("dbo.Countries", t => t.InsuredCountryId)
                .ForeignKey("dbo.States", t => t.InsuredStateId)
                .ForeignKey("dbo.ZipCodes", t => t.InsuredZipCodeId)
                .ForeignKey("dbo.Patients", t => t.PatientId, cascadeDelete: true)
                .ForeignKey("dbo.Payers", t => t.PayerId)
                .Index(t => t.PatientId)
                .Index(t => t.BillTypeId)
                .Index(t => t.PayerId)
                .Index(t => t.InsuredCountryId)
                .Index(t => t.InsuredStateId)
                .Index(t => t.InsuredCityId)
                .Index(t => t.InsuredZipCodeId);
            
            CreateTable(
                "dbo.M2MRequisitionBillingInformation",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RequisitionId = c.Int(nullable: false),
                        BillingId = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false, defaultValue: true),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.PatientBillingInformations", t => t.BillingId)
                .ForeignKey("dbo.Requisitions", t => t.RequisitionId)
                .Index(t => t.RequisitionId, unique: true)
                .Index(t => t.BillingId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MOrderBillingInformation", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.M2MOrderBillingInformation", "BillingId", "dbo.PatientBillingInformations");
            DropForeignKey("dbo.M2MRequisitionBillingInformation", "RequisitionId", "dbo.Requisitions");
            DropForeignKey("dbo.M2MRequisitionBillingInformation", "BillingId", "dbo.PatientBillingInformations");
            DropForeignKey("dbo.PatientBillingInformations", "PayerId", "dbo.Payers");
            DropForeignKey("dbo.PatientBillingInformations", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.PatientBillingInformations", "InsuredZipCodeId", "dbo.ZipCodes");
            DropForeignKey("dbo.PatientBillingInformations", "InsuredStateId", "dbo.States");
            DropForeignKey("dbo.PatientBillingInformations", "InsuredCountryId", "dbo.Countries");
            DropForeignKey("dbo.PatientBillingInformations", "InsuredCityId", "dbo.Cities");
            DropForeignKey("dbo.PatientBillingInformations", "BillTypeId", "dbo.BillTypes");
            DropIndex("dbo.M2MRequisitionBillingInformation", new[] { "BillingId" });
            DropIndex("dbo.M2MRequisitionBillingInformation", new[] { "RequisitionId" });
            DropIndex("dbo.PatientBillingInformations", new[] { "InsuredZipCodeId" });
            DropIndex("dbo.PatientBillingInformations", new[] { "InsuredCityId" });
            DropIndex("dbo.PatientBillingInformations", new[] { "InsuredStateId" });
            DropIndex("dbo.PatientBillingInformations", new[] { "InsuredCountryId" });
            DropIndex("dbo.PatientBillingInformations", new[] { "PayerId" });
            DropIndex("dbo.PatientBillingInformations", new[] { "BillTypeId" });
            DropIndex("dbo.PatientBillingInformations", new[] { "PatientId" });
            DropIndex("dbo.M2MOrderBillingInformation", new[] { "BillingId" });
            DropIndex("dbo.M2MOrderBillingInformation", new[] { "OrderId" });
            DropTable("dbo.M2MRequisitionBillingInformation");
            DropTable("dbo.PatientBillingInformations");
            DropTable("dbo.M2MOrderBillingInformation");
        }
    }
}
