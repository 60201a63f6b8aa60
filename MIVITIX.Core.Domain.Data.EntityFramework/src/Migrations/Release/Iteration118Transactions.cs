/*
 * Applies a schema change that adds eight billing tables and removes them again. Up creates the
 * tables with their keys, foreign keys and indexes, and also links them to the existing Charges,
 * Orders, Clients, Patients, BillingPayers and BillingBillTypes tables, so those tables must exist
 * before Up runs. The invoice tables form a chain that shares one key: a row in BillingInvoices
 * reuses the Id of a BillingTransactions row, and each client, insurance or patient invoice reuses
 * the Id of a BillingInvoices row. Down undoes Up by dropping constraints, then indexes, then
 * tables.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118Transactions : DbMigration
    {
        /// <summary>
        /// Only BillingTransactions, BillingInvoicesData and BillingCreditTotals get identity keys.
        /// The other tables take their Id from a parent row, so a parent row must be inserted
        /// before its child.
        /// </summary>
        public override void Up()
        {
            // CreditId is nullable, so a transaction may have no credit total. Because of the
            // cascade, deleting a BillingCreditTotals row also deletes its transactions. The
            // rowversion column is set by the database on every insert and update, so it can serve
            // as a concurrency token.
            CreateTable(
                "dbo.BillingTransactions",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransactionType = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Note = c.String(),
                        TransactionDate = c.DateTime(nullable: false),
                        IsVoided = c.Boolean(nullable: false),
                        VoidedDate = c.DateTime(),
                        CreditDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                        UpdatedBy = c.Int(),
                        CreditId = c.Int(),
                        Voided = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingCreditTotals", t => t.CreditId, cascadeDelete: true)
                .Index(t => t.CreditId);
            
            // Deleting a charge cascades to its invoice lines, but the InvoiceId key has no
            // cascade. A BillingInvoices row therefore cannot be deleted while lines still point
            // to it.
            CreateTable(
                "dbo.BillingInvoicesData",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ServiceQuantity = c.Int(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        ChargeId = c.Int(nullable: false),
                        InvoiceId = c.Int(nullable: false),
                        IsWriteoff = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        UpdatedDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Charges", t => t.ChargeId, cascadeDelete: true)
                .ForeignKey("dbo.BillingInvoices", t => t.InvoiceId)
                .Index(t => t.InvoiceId)
                .Index(t => t.ChargeId);
            
            // Holds only hold flags and dates. Transactions refer to this table through CreditId,
            // and this table refers to no other.
            CreateTable(
                "dbo.BillingCreditTotals",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IsHold = c.Boolean(nullable: false),
                        HoldOm = c.DateTime(),
                        HoldOff = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Many-to-many link between invoices and orders, keyed on both ids, so a pair can
            // appear only once. Both keys cascade, so deleting either an invoice or an order
            // removes its link rows.
            CreateTable(
                "dbo.BillingInvoiceOrders",
                c => new
                    {
                        BillingInvoice_Id = c.Int(nullable: false),
                        Order_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingInvoice_Id, t.Order_Id })
                .ForeignKey("dbo.BillingInvoices", t => t.BillingInvoice_Id, cascadeDelete: true)
                .ForeignKey("dbo.Orders", t => t.Order_Id, cascadeDelete: true)
                .Index(t => t.BillingInvoice_Id)
                .Index(t => t.Order_Id);
            
            // Id is both the primary key and a foreign key to BillingTransactions.Id, without
            // identity. For example, an invoice for transaction 7 must be stored with Id 7. The
            // key has no cascade, so a transaction that has an invoice cannot be deleted until the
            // invoice row is removed.
            CreateTable(
                "dbo.BillingInvoices",
                c => new
                    {
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingTransactions", t => t.Id)
                .Index(t => t.Id);
            
            // Same key-sharing pattern one level down: Id must match an existing BillingInvoices
            // row. Deleting a client cascades to these rows.
            CreateTable(
                "dbo.BillingInvoicesClient",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ClientId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingInvoices", t => t.Id)
                .ForeignKey("dbo.Clients", t => t.ClientId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.ClientId);
            
            // PayerId is nullable and has no cascade, so an insurance invoice may lack a payer,
            // and a payer that is still in use cannot be deleted. BillTypeId is required and
            // cascades on delete.
            CreateTable(
                "dbo.BillingInvoicesInsuarance",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        BillTypeId = c.Int(nullable: false),
                        PayerId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingInvoices", t => t.Id)
                .ForeignKey("dbo.BillingBillTypes", t => t.BillTypeId, cascadeDelete: true)
                .ForeignKey("dbo.BillingPayers", t => t.PayerId)
                .Index(t => t.Id)
                .Index(t => t.BillTypeId)
                .Index(t => t.PayerId);
            
            // Deleting a patient cascades to these rows. The Id key to BillingInvoices does not
            // cascade.
            CreateTable(
                "dbo.BillingInvoicesPatient",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        PatientId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingInvoices", t => t.Id)
                .ForeignKey("dbo.Patients", t => t.PatientId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.PatientId);
        }
        
        /// <summary>
        /// Reverses Up and leaves the external tables that Up only referenced untouched.
        /// </summary>
        public override void Down()
        {
            // All foreign keys are dropped before any index or table, so the table drops that
            // follow cannot fail on a constraint, whatever their order.
            DropForeignKey("dbo.BillingInvoicesPatient", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.BillingInvoicesPatient", "Id", "dbo.BillingInvoices");
            DropForeignKey("dbo.BillingInvoicesInsuarance", "PayerId", "dbo.BillingPayers");
            DropForeignKey("dbo.BillingInvoicesInsuarance", "BillTypeId", "dbo.BillingBillTypes");
            DropForeignKey("dbo.BillingInvoicesInsuarance", "Id", "dbo.BillingInvoices");
            DropForeignKey("dbo.BillingInvoicesClient", "ClientId", "dbo.Clients");
            DropForeignKey("dbo.BillingInvoicesClient", "Id", "dbo.BillingInvoices");
            // This drop removes the key shared between invoices and transactions.
            DropForeignKey("dbo.BillingInvoices", "Id", "dbo.BillingTransactions");
            DropForeignKey("dbo.BillingTransactions", "CreditId", "dbo.BillingCreditTotals");
            DropForeignKey("dbo.BillingInvoiceOrders", "Order_Id", "dbo.Orders");
            DropForeignKey("dbo.BillingInvoiceOrders", "BillingInvoice_Id", "dbo.BillingInvoices");
            DropForeignKey("dbo.BillingInvoicesData", "InvoiceId", "dbo.BillingInvoices");
            DropForeignKey("dbo.BillingInvoicesData", "ChargeId", "dbo.Charges");
            // These are the indexes that Up created alongside each foreign key.
            DropIndex("dbo.BillingInvoicesPatient", new[] { "PatientId" });
            DropIndex("dbo.BillingInvoicesPatient", new[] { "Id" });
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "PayerId" });
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "BillTypeId" });
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "Id" });
            DropIndex("dbo.BillingInvoicesClient", new[] { "ClientId" });
            DropIndex("dbo.BillingInvoicesClient", new[] { "Id" });
            DropIndex("dbo.BillingInvoices", new[] { "Id" });
            DropIndex("dbo.BillingInvoiceOrders", new[] { "Order_Id" });
            DropIndex("dbo.BillingInvoiceOrders", new[] { "BillingInvoice_Id" });
            DropIndex("dbo.BillingInvoicesData", new[] { "ChargeId" });
            DropIndex("dbo.BillingInvoicesData", new[] { "InvoiceId" });
            DropIndex("dbo.BillingTransactions", new[] { "CreditId" });
            // The child invoice tables are dropped first, then BillingInvoices, and
            // BillingTransactions last.
            DropTable("dbo.BillingInvoicesPatient");
            DropTable("dbo.BillingInvoicesInsuarance");
            DropTable("dbo.BillingInvoicesClient");
            DropTable("dbo.BillingInvoices");
            DropTable("dbo.BillingInvoiceOrders");
            DropTable("dbo.BillingCreditTotals");
            DropTable("dbo.BillingInvoicesData");
            DropTable("dbo.BillingTransactions");
        }
    }
}
