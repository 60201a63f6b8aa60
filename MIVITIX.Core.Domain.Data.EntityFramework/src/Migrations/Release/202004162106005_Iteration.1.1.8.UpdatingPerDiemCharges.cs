/*
 * Moves per-diem pricing and patient data off dbo.BillingPerDiemCharges into a new
 * dbo.BillingInvoicePerDiemData table and links each charge to it through an optional key; Down
 * restores the old layout. Up does not copy the old Price, Units, PatientId or invoice values into
 * the new table, so those values are discarded.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118UpdatingPerDiemCharges : DbMigration
    {
        public override void Up()
        {
            // The old foreign keys and indexes must go first, because SQL Server refuses to drop a
            // column that a constraint or index still references.
            DropForeignKey("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemId", "dbo.BillingInvoicePerDiem");
            DropForeignKey("dbo.BillingPerDiemCharges", "PatientId", "dbo.Patients");
            DropIndex("dbo.BillingPerDiemCharges", new[] { "PatientId" });
            DropIndex("dbo.BillingPerDiemCharges", new[] { "BillingInvoicePerDiemId" });
            // Deleting an invoice cascades to its data rows, but deleting a patient does not.
            // RowVersion is a rowversion column that SQL Server updates on every write, so Entity
            // Framework can use it for optimistic concurrency checks.
            CreateTable(
                "dbo.BillingInvoicePerDiemData",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                        LengthsOfStay = c.Int(nullable: false),
                        PatientId = c.Int(nullable: false),
                        BillingInvoicePerDiemId = c.Int(nullable: false),
                        IsBilled = c.Boolean(nullable: false),
                        StartDate = c.DateTime(),
                        EndDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingInvoicePerDiem", t => t.BillingInvoicePerDiemId, cascadeDelete: true)
                .ForeignKey("dbo.Patients", t => t.PatientId)
                .Index(t => t.PatientId)
                .Index(t => t.BillingInvoicePerDiemId);
            
            // The column is nullable so existing charge rows can take it with a null value. The
            // new table already exists at this point, so the foreign key has a target.
            AddColumn("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemDataId", c => c.Int());
            CreateIndex("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemDataId");
            AddForeignKey("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemDataId", "dbo.BillingInvoicePerDiemData", "Id");
            // Dropping these columns last keeps the charges table intact until the new link is in
            // place.
            DropColumn("dbo.BillingPerDiemCharges", "PatientId");
            DropColumn("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemId");
            DropColumn("dbo.BillingPerDiemCharges", "Price");
            DropColumn("dbo.BillingPerDiemCharges", "Units");
        }
        
        public override void Down()
        {
            // Emptying the table means the re-added non-nullable columns and the restored
            // PatientId foreign key never meet old rows without valid values. Every charge row is
            // lost on rollback.
            Sql("DELETE FROM dbo.BillingPerDiemCharges");
            AddColumn("dbo.BillingPerDiemCharges", "Units", c => c.Int(nullable: false));
            AddColumn("dbo.BillingPerDiemCharges", "Price", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemId", c => c.Int());
            AddColumn("dbo.BillingPerDiemCharges", "PatientId", c => c.Int(nullable: false));
            // Constraints and indexes on the new table and column are removed before the column
            // and table can be dropped.
            DropForeignKey("dbo.BillingInvoicePerDiemData", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemDataId", "dbo.BillingInvoicePerDiemData");
            DropForeignKey("dbo.BillingInvoicePerDiemData", "BillingInvoicePerDiemId", "dbo.BillingInvoicePerDiem");
            DropIndex("dbo.BillingPerDiemCharges", new[] { "BillingInvoicePerDiemDataId" });
            DropIndex("dbo.BillingInvoicePerDiemData", new[] { "BillingInvoicePerDiemId" });
            DropIndex("dbo.BillingInvoicePerDiemData", new[] { "PatientId" });
            DropColumn("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemDataId");
            DropTable("dbo.BillingInvoicePerDiemData");
            // The restored PatientId key cascades deletes from Patients again.
            CreateIndex("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemId");
            CreateIndex("dbo.BillingPerDiemCharges", "PatientId");
            AddForeignKey("dbo.BillingPerDiemCharges", "PatientId", "dbo.Patients", "Id", cascadeDelete: true);
            AddForeignKey("dbo.BillingPerDiemCharges", "BillingInvoicePerDiemId", "dbo.BillingInvoicePerDiem", "Id");
        }
    }
}
