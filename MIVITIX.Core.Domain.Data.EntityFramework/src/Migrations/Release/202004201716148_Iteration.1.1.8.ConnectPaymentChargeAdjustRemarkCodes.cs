namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ConnectPaymentChargeAdjustRemarkCodes : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118ConnectPaymentChargeAdjustRemarkCodes));
        
        string IMigrationMetadata.Id
        {
            get { return "202004201716148_Iteration.1.1.8.ConnectPaymentChargeAdjustRemarkCodes"; }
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
                "dbo.M2MBillingPaymentChargesBillingAdjustmentCodes",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AdjustmentCodeId = c.Int(nullable: false),
                        PaymentChargeId = c.Int(nullable: false),
                        Code = c.String(),
                        Description = c.String(),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Useable = c.Boolean(nullable: false),
                        CreatedWhen = c.DateTime(),
                        ModifiedWhen = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingAdjusmentCodes", t => t.AdjustmentCodeId)
                .ForeignKey("dbo.BillingPaymentCharges", t => t.PaymentChargeId)
                .Index(t => t.PaymentChargeId)
                .Index(t => t.AdjustmentCodeId);
            
            CreateTable(
                "dbo.M2MBillingPaymentChargeRemarkCode",
                c => new
                    {
                        BillingPaymentCharges_Id = c.Int(nullable: false),
                        BillingRemarkCode_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingPaymentCharges_Id, t.BillingRemarkCode_Id })
                .ForeignKey("dbo.BillingPaymentCharges", t => t.BillingPaymentCharges_Id)
                .ForeignKey("dbo.BillingRemarkCodes", t => t.BillingRemarkCode_Id)
                .Index(t => t.BillingPaymentCharges_Id)
                .Index(t => t.BillingRemarkCode_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingPaymentChargeRemarkCode", "BillingRemarkCode_Id", "dbo.BillingRemarkCodes");
            DropForeignKey("dbo.M2MBillingPaymentChargeRemarkCode", "BillingPaymentCharges_Id", "dbo.BillingPaymentCharges");
            DropForeignKey("dbo.M2MBillingPaymentChargesBillingAdjustmentCodes", "PaymentChargeId", "dbo.BillingPaymentCharges");
            DropForeignKey("dbo.M2MBillingPaymentChargesBillingAdjustmentCodes", "AdjustmentCodeId", "dbo.BillingAdjusmentCodes");
            DropIndex("dbo.M2MBillingPaymentChargeRemarkCode", new[] { "BillingRemarkCode_Id" });
            DropIndex("dbo.M2MBillingPaymentChargeRemarkCode", new[] { "BillingPaymentCharges_Id" });
            DropIndex("dbo.M2MBillingPaymentChargesBillingAdjustmentCodes", new[] { "AdjustmentCodeId" });
            DropIndex("dbo.M2MBillingPaymentChargesBillingAdjustmentCodes", new[] { "PaymentChargeId" });
            DropTable("dbo.M2MBillingPaymentChargeRemarkCode");
            DropTable("dbo.M2MBillingPaymentChargesBillingAdjustmentCodes");
        }
    }
}
