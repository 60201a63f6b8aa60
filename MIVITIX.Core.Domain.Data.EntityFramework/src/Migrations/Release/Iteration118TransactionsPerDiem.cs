namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118TransactionsPerDiem : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118TransactionsPerDiem));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202003241822198_Iteration.1.1.8.TransactionsPerDiem"; }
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
                "dbo.BillingAdjustmentPerDiem",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BillingFeeId = c.Decimal(nullable: false, precision: 18, scale: 2),
                        SystemId = c.String(),
                        AccountingDate = c.DateTime(nullable: false),
                        BillingPaymentPerDiemId = c.Int(nullable: false),
                        PayToPayer = c.Boolean(nullable: false),
                        InvoiceDate = c.DateTime(),
                        DueDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPaymentPerDiem", t => t.BillingPaymentPerDiemId, cascadeDelete: true)
                .Index(t => t.BillingPaymentPerDiemId);
            
            CreateTable(
                "dbo.BillingPaymentPerDiem",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BillingFeeId = c.Decimal(nullable: false, precision: 18, scale: 2),
                        SystemId = c.String(),
                        AccountingDate = c.DateTime(nullable: false),
                        BillingInvoicePerDiemId = c.Int(nullable: false),
                        PayToPayer = c.Boolean(nullable: false),
                        InvoiceDate = c.DateTime(),
                        DueDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingInvoicePerDiem", t => t.BillingInvoicePerDiemId, cascadeDelete: true)
                .Index(t => t.BillingInvoicePerDiemId);
            
            AddColumn("dbo.BillingInvoicePerDiem", "SendingStatus", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.BillingAdjustmentPerDiem", "BillingPaymentPerDiemId", "dbo.BillingPaymentPerDiem");
            DropForeignKey("dbo.BillingPaymentPerDiem", "BillingInvoicePerDiemId", "dbo.BillingInvoicePerDiem");
            DropIndex("dbo.BillingPaymentPerDiem", new[] { "BillingInvoicePerDiemId" });
            DropIndex("dbo.BillingAdjustmentPerDiem", new[] { "BillingPaymentPerDiemId" });
            DropColumn("dbo.BillingInvoicePerDiem", "SendingStatus");
            DropTable("dbo.BillingPaymentPerDiem");
            DropTable("dbo.BillingAdjustmentPerDiem");
        }
    }
}
