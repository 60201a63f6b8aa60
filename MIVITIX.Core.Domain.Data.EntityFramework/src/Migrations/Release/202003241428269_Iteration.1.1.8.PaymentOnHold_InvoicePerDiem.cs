/*
 * Migration that adds per-diem invoicing and payment-hold fields to the billing schema, driven by
 * Entity Framework 6 migrations. Up creates an invoice table and a charge-line table that points
 * to it, then adds columns to two existing billing tables. Down undoes these steps in reverse,
 * taking out constraints and indexes before the columns and tables they sit on. The Designer
 * partial supplies the migration Id and the stored target model that EF compares against.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118PaymentOnHold_InvoicePerDiem : DbMigration
    {
        /// <summary>
        /// The invoice table is created before the charge table because the charge table's foreign
        /// key needs its referenced table to exist.
        /// </summary>
        public override void Up()
        {
            // Deleting a Clients row cascades to its invoices; RowVersion is a SQL Server
            // rowversion that the server changes on every row write, so EF can detect concurrent
            // edits.
            CreateTable(
                "dbo.BillingInvoicePerDiem",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PatientAccount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        PatientName = c.String(),
                        DOB = c.DateTime(nullable: false),
                        DateOfService = c.DateTime(),
                        Episode = c.DateTime(),
                        ClientId = c.Int(nullable: false),
                        PayerAccount = c.Int(nullable: false),
                        Voided = c.Boolean(nullable: false),
                        VoidedOn = c.DateTime(),
                        VoidedBy = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Clients", t => t.ClientId, cascadeDelete: true)
                .Index(t => t.ClientId);
            
            // Deleting a Patients row cascades to its lines, but the invoice key has no cascade,
            // so an invoice can't be deleted while lines still reference it; a null ChargeId
            // leaves a line unlinked to Charges.
            CreateTable(
                "dbo.BillingPerDiemCharges",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BillingInvoicePerDiemId = c.Int(nullable: false),
                        ChargeId = c.Int(),
                        Quantity = c.Int(),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        PatientId = c.Int(nullable: false),
                        ClientId = c.Int(nullable: false),
                        Voided = c.Boolean(nullable: false),
                        VoidedOn = c.DateTime(),
                        VoidedBy = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingInvoicePerDiem", t => t.BillingInvoicePerDiemId)
                .ForeignKey("dbo.Charges", t => t.ChargeId)
                .ForeignKey("dbo.Patients", t => t.PatientId, cascadeDelete: true)
                .Index(t => t.PatientId)
                .Index(t => t.ChargeId)
                .Index(t => t.BillingInvoicePerDiemId);
            
            // These columns are non-nullable, so rows that already exist need a value when the
            // column is added.
            AddColumn("dbo.BillingTransactions", "OnHold", c => c.Boolean(nullable: false));
            // Precision 18 and scale 2 keep two decimal places; SQL Server rounds 12.345 to 12.35
            // on store.
            AddColumn("dbo.BillingPaymentCharges", "Deductible", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.BillingPaymentCharges", "CoIns", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.BillingPaymentCharges", "CoPay", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            // Foreign keys go first because SQL Server refuses to drop a table that another
            // constraint still references.
            DropForeignKey("dbo.BillingPerDiemCharges", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.BillingPerDiemCharges", "ChargeId", "dbo.Charges");
            DropForeignKey("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemId", "dbo.BillingInvoicePerDiem");
            DropForeignKey("dbo.BillingInvoicePerDiem", "ClientId", "dbo.Clients");
            DropIndex("dbo.BillingPerDiemCharges", new[] { "BillingInvoicePerDiemId" });
            DropIndex("dbo.BillingPerDiemCharges", new[] { "ChargeId" });
            DropIndex("dbo.BillingPerDiemCharges", new[] { "PatientId" });
            DropIndex("dbo.BillingInvoicePerDiem", new[] { "ClientId" });
            // Dropping these columns discards their stored values; a later Up adds them again
            // without the old data.
            DropColumn("dbo.BillingPaymentCharges", "CoPay");
            DropColumn("dbo.BillingPaymentCharges", "CoIns");
            DropColumn("dbo.BillingPaymentCharges", "Deductible");
            DropColumn("dbo.BillingTransactions", "OnHold");
            // The charge table is dropped before the invoice table it references.
            DropTable("dbo.BillingPerDiemCharges");
            DropTable("dbo.BillingInvoicePerDiem");
        }
    }
}
