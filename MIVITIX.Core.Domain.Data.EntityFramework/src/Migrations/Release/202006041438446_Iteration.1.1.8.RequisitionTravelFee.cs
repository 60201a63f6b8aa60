namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118RequisitionTravelFee : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118RequisitionTravelFee));
        
        string IMigrationMetadata.Id
        {
            get { return "202006041438446_Iteration.1.1.8.RequisitionTravelFee"; }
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
                "dbo.M2MBillingTravelFeeRequisition",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RequisitionId = c.Int(nullable: false),
                        TravelFeeId = c.Int(nullable: false),
                        FormOfPayment = c.Int(nullable: false),
                        ReasonCode = c.Int(nullable: false),
                        CancellationReasonCode = c.Int(nullable: false),
                        FeeExempt = c.Boolean(nullable: false),
                        FeeExemptDate = c.DateTime(),
                        UpdateDateTime = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Requisitions", t => t.RequisitionId)
                .ForeignKey("dbo.BillingTravelFees", t => t.TravelFeeId)
                .Index(t => t.RequisitionId)
                .Index(t => t.TravelFeeId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingTravelFeeRequisition", "TravelFeeId", "dbo.BillingTravelFees");
            DropForeignKey("dbo.M2MBillingTravelFeeRequisition", "RequisitionId", "dbo.Requisitions");
            DropIndex("dbo.M2MBillingTravelFeeRequisition", new[] { "TravelFeeId" });
            DropIndex("dbo.M2MBillingTravelFeeRequisition", new[] { "RequisitionId" });
            DropTable("dbo.M2MBillingTravelFeeRequisition");
        }
    }
}
