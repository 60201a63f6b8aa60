namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118BillingOnlinePayment : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118BillingOnlinePayment));
        
        string IMigrationMetadata.Id
        {
            get { return "202004222159164_Iteration.1.1.8.BillingOnlinePayment"; }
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
                "dbo.BillingOnlinePayments",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        InternetTransactionNumber = c.String(),
                        BillingPaymentCreditCardId = c.Int(nullable: false),
                        Response = c.String(),
                        RejectDate = c.DateTime(nullable: false),
                        RejectReason = c.String(),
                        IsRefund = c.Boolean(nullable: false),
                        RefundReversalDate = c.DateTime(),
                        RefundRejectDate = c.DateTime(),
                        rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPaymentCreditCards", t => t.BillingPaymentCreditCardId)
                .Index(t => t.BillingPaymentCreditCardId);
            
            CreateTable(
                "dbo.BillingOnlinePaymentBillingInvoices",
                c => new
                    {
                        BillingOnlinePayment_Id = c.Int(nullable: false),
                        BillingInvoice_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingOnlinePayment_Id, t.BillingInvoice_Id })
                .ForeignKey("dbo.BillingOnlinePayments", t => t.BillingOnlinePayment_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingInvoices", t => t.BillingInvoice_Id, cascadeDelete: true)
                .Index(t => t.BillingOnlinePayment_Id)
                .Index(t => t.BillingInvoice_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.BillingOnlinePaymentBillingInvoices", "BillingInvoice_Id", "dbo.BillingInvoices");
            DropForeignKey("dbo.BillingOnlinePaymentBillingInvoices", "BillingOnlinePayment_Id", "dbo.BillingOnlinePayments");
            DropForeignKey("dbo.BillingOnlinePayments", "BillingPaymentCreditCardId", "dbo.BillingPaymentCreditCards");
            DropIndex("dbo.BillingOnlinePaymentBillingInvoices", new[] { "BillingInvoice_Id" });
            DropIndex("dbo.BillingOnlinePaymentBillingInvoices", new[] { "BillingOnlinePayment_Id" });
            DropIndex("dbo.BillingOnlinePayments", new[] { "BillingPaymentCreditCardId" });
            DropTable("dbo.BillingOnlinePaymentBillingInvoices");
            DropTable("dbo.BillingOnlinePayments");
        }
    }
}
