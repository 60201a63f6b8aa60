/*
 * Adds a required ReferenceLabCost amount to dbo.BillingInvoices, plus two optional links from
 * insurance invoices to a reference laboratory and a physician. Each link is indexed and enforced
 * by a foreign key, and Down removes everything in reverse order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_ServiceFacility_Invoice : DbMigration
    {
        public override void Up()
        {
            // Entity Framework gives a non-nullable column added this way the CLR default, so
            // existing invoices get a ReferenceLabCost of 0.
            AddColumn("dbo.BillingInvoices", "ReferenceLabCost", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            // These columns are nullable, as BillingInvoiceInsurance's are, so existing insurance
            // invoice rows get none and the foreign keys below hold for them.
            AddColumn("dbo.BillingInvoicesInsuarance", "ServiceFacilityLabId", c => c.Int());
            AddColumn("dbo.BillingInvoicesInsuarance", "ServiceFacilityPhysicianId", c => c.Int());
            CreateIndex("dbo.BillingInvoicesInsuarance", "ServiceFacilityLabId");
            CreateIndex("dbo.BillingInvoicesInsuarance", "ServiceFacilityPhysicianId");
            AddForeignKey("dbo.BillingInvoicesInsuarance", "ServiceFacilityLabId", "dbo.ReferenceLaboratories", "Id");
            AddForeignKey("dbo.BillingInvoicesInsuarance", "ServiceFacilityPhysicianId", "dbo.Physicians", "Id");
        }
        
        public override void Down()
        {
            // The foreign keys and indexes go before their columns, since SQL Server refuses to
            // drop a column that a constraint or index still uses.
            DropForeignKey("dbo.BillingInvoicesInsuarance", "ServiceFacilityPhysicianId", "dbo.Physicians");
            DropForeignKey("dbo.BillingInvoicesInsuarance", "ServiceFacilityLabId", "dbo.ReferenceLaboratories");
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "ServiceFacilityPhysicianId" });
            DropIndex("dbo.BillingInvoicesInsuarance", new[] { "ServiceFacilityLabId" });
            DropColumn("dbo.BillingInvoicesInsuarance", "ServiceFacilityPhysicianId");
            DropColumn("dbo.BillingInvoicesInsuarance", "ServiceFacilityLabId");
            // Dropping ReferenceLabCost discards the stored amount of every invoice.
            DropColumn("dbo.BillingInvoices", "ReferenceLabCost");
        }
    }
}
