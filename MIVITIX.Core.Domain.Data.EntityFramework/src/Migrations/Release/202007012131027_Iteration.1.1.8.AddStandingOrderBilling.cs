namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddStandingOrderBilling : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202007012131027_Iteration.1.1.8.AddStandingOrderBilling"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return ((System.Resources.ResourceManager)(Resources)).GetString("Target"); }
        }

        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118AddStandingOrderBilling));
        
        public override void Up()
        {
            CreateTable(
                "dbo.M2MBillingAdditionalFeeStandingOrder",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        StandingOrderId = c.Int(nullable: false),
                        AdditionalFeeId = c.Int(nullable: false),
                        InChargePerformed = c.Boolean(nullable: false),
                        CreatedDateTime = c.DateTime(),
                        DeletedDateTime = c.DateTime(),
                        DateTimeStamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingAditionalFees", t => t.AdditionalFeeId, cascadeDelete: true)
                .ForeignKey("dbo.StandingOrders", t => t.StandingOrderId, cascadeDelete: true)
                .Index(t => t.StandingOrderId)
                .Index(t => t.AdditionalFeeId);
            
            CreateTable(
                "dbo.M2MBillingTravelFeeStandingOrder",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        StandingOrderId = c.Int(nullable: false),
                        TravelFeeId = c.Int(nullable: false),
                        EmergencyFlag = c.Int(nullable: false),
                        InChargePerformed = c.Boolean(nullable: false),
                        CreatedDateTime = c.DateTime(),
                        DeletedDateTime = c.DateTime(),
                        DateTimeStamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.StandingOrders", t => t.StandingOrderId, cascadeDelete: true)
                .ForeignKey("dbo.BillingTravelFees", t => t.TravelFeeId, cascadeDelete: true)
                .Index(t => t.StandingOrderId)
                .Index(t => t.TravelFeeId);
            
            CreateTable(
                "dbo.M2MBillingDiagnosisStandingOrder",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        StandingOrderId = c.Int(nullable: false),
                        DiagnosisId = c.Int(nullable: false),
                        InChargePerformed = c.Boolean(nullable: false),
                        CreatedDateTime = c.DateTime(),
                        DeletedDateTime = c.DateTime(),
                        DateTimeStamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingDiagnosis", t => t.DiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.StandingOrders", t => t.StandingOrderId, cascadeDelete: true)
                .Index(t => t.DiagnosisId)
                .Index(t => t.StandingOrderId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingDiagnosisStandingOrder", "StandingOrderId", "dbo.StandingOrders");
            DropForeignKey("dbo.M2MBillingDiagnosisStandingOrder", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingTravelFeeStandingOrder", "TravelFeeId", "dbo.BillingTravelFees");
            DropForeignKey("dbo.M2MBillingTravelFeeStandingOrder", "StandingOrderId", "dbo.StandingOrders");
            DropForeignKey("dbo.M2MBillingAdditionalFeeStandingOrder", "StandingOrderId", "dbo.StandingOrders");
            DropForeignKey("dbo.M2MBillingAdditionalFeeStandingOrder", "AdditionalFeeId", "dbo.BillingAditionalFees");
            DropIndex("dbo.M2MBillingDiagnosisStandingOrder", new[] { "StandingOrderId" });
            DropIndex("dbo.M2MBillingDiagnosisStandingOrder", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingTravelFeeStandingOrder", new[] { "TravelFeeId" });
            DropIndex("dbo.M2MBillingTravelFeeStandingOrder", new[] { "StandingOrderId" });
            DropIndex("dbo.M2MBillingAdditionalFeeStandingOrder", new[] { "AdditionalFeeId" });
            DropIndex("dbo.M2MBillingAdditionalFeeStandingOrder", new[] { "StandingOrderId" });
            DropTable("dbo.M2MBillingDiagnosisStandingOrder");
            DropTable("dbo.M2MBillingTravelFeeStandingOrder");
            DropTable("dbo.M2MBillingAdditionalFeeStandingOrder");
        }
    }
}
