/*
 * Runs as an Entity Framework 6 code-first migration that reshapes how orders and requisitions
 * link to diagnoses, life stages and medications. Up drops six plain join tables and adds two
 * medication link tables, each with its own identity key, soft-delete and modification flags,
 * timestamps and a rowversion. Up also replaces the diagnosis joins with one optional Diagnosis_Id
 * column on Orders and on Requisitions, and gives life-stage links nothing in their place. Down
 * rebuilds the old tables with composite keys and cascading foreign keys. Neither direction copies
 * rows, so links held in a dropped table are lost.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Iteration118RemovingBillingRelationsOrderRequisitionsMedicationM2M : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Works in three phases: detach the old join tables by removing their foreign keys and
        /// indexes, build the new tables and columns, and only then drop the old tables, so the old
        /// tables still exist while the new ones are built.
        /// </summary>
        public override void Up()
        {
            // Each old join table has two constraints, one to its owner (Requisitions or Orders)
            // and one to the related entity, so twelve foreign keys are removed across six tables.
            DropForeignKey("dbo.RequisitionDiagnosis", "Requisition_Id", "dbo.Requisitions");
            DropForeignKey("dbo.RequisitionDiagnosis", "Diagnosis_Id", "dbo.Diagnosis");
            DropForeignKey("dbo.RequisitionLifeStages", "Requisition_Id", "dbo.Requisitions");
            DropForeignKey("dbo.RequisitionLifeStages", "LifeStage_Id", "dbo.LifeStages");
            DropForeignKey("dbo.RequisitionMedications", "Requisition_Id", "dbo.Requisitions");
            DropForeignKey("dbo.RequisitionMedications", "Medication_Id", "dbo.Medications");
            DropForeignKey("dbo.OrderDiagnosis", "Order_Id", "dbo.Orders");
            DropForeignKey("dbo.OrderDiagnosis", "Diagnosis_Id", "dbo.Diagnosis");
            DropForeignKey("dbo.OrderLifeStages", "Order_Id", "dbo.Orders");
            DropForeignKey("dbo.OrderLifeStages", "LifeStage_Id", "dbo.LifeStages");
            DropForeignKey("dbo.OrderMedications", "Order_Id", "dbo.Orders");
            DropForeignKey("dbo.OrderMedications", "Medication_Id", "dbo.Medications");
            // Indexes are named by table and column array, and these match the single-column
            // indexes that Down recreates for the old tables.
            DropIndex("dbo.RequisitionDiagnosis", new[] { "Requisition_Id" });
            DropIndex("dbo.RequisitionDiagnosis", new[] { "Diagnosis_Id" });
            DropIndex("dbo.RequisitionLifeStages", new[] { "Requisition_Id" });
            DropIndex("dbo.RequisitionLifeStages", new[] { "LifeStage_Id" });
            DropIndex("dbo.RequisitionMedications", new[] { "Requisition_Id" });
            DropIndex("dbo.RequisitionMedications", new[] { "Medication_Id" });
            DropIndex("dbo.OrderDiagnosis", new[] { "Order_Id" });
            DropIndex("dbo.OrderDiagnosis", new[] { "Diagnosis_Id" });
            DropIndex("dbo.OrderLifeStages", new[] { "Order_Id" });
            DropIndex("dbo.OrderLifeStages", new[] { "LifeStage_Id" });
            DropIndex("dbo.OrderMedications", new[] { "Order_Id" });
            DropIndex("dbo.OrderMedications", new[] { "Medication_Id" });
            // Keyed by its own identity Id rather than by the pair, and no unique index is
            // declared on the pair, so the same requisition and medication can be linked by more
            // than one row. IsDeleted and IsModified are required flags, while Created and
            // LastUpdated may be null. The rowversion column is set by SQL Server on every insert
            // and update, which lets it serve as a concurrency token. These foreign keys do not
            // cascade, so deleting a medication or requisition that still has link rows fails.
            CreateTable(
                "dbo.M2MMedicationRequisition",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        RequisitionId = c.Int(nullable: false),
                        MedicationId = c.Int(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        IsModified = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        LastUpdated = c.DateTime(),
                        LocalRowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Medications", t => t.MedicationId)
                .ForeignKey("dbo.Requisitions", t => t.RequisitionId)
                .Index(t => t.RequisitionId)
                .Index(t => t.MedicationId);
            
            // Same shape and rules as the requisition link table, with OrderId in place of
            // RequisitionId.
            CreateTable(
                "dbo.M2MMedicationOrder",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OrderId = c.Int(nullable: false),
                        MedicationId = c.Int(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        IsModified = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        LastUpdated = c.DateTime(),
                        LocalRowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Medications", t => t.MedicationId)
                .ForeignKey("dbo.Orders", t => t.OrderId)
                .Index(t => t.OrderId)
                .Index(t => t.MedicationId);
            
            // The column is nullable, so existing orders and requisitions get NULL. Nothing is
            // copied from OrderDiagnosis or RequisitionDiagnosis, so every row starts with no
            // diagnosis even if it had several before. From here on each row can hold at most one
            // diagnosis.
            AddColumn("dbo.Orders", "Diagnosis_Id", c => c.Int());
            AddColumn("dbo.Requisitions", "Diagnosis_Id", c => c.Int());
            // Indexes are created before the foreign keys that use these columns.
            CreateIndex("dbo.Orders", "Diagnosis_Id");
            CreateIndex("dbo.Requisitions", "Diagnosis_Id");
            // No cascade is requested, so deleting a Diagnosis that an order or requisition still
            // references is rejected.
            AddForeignKey("dbo.Orders", "Diagnosis_Id", "dbo.Diagnosis", "Id");
            AddForeignKey("dbo.Requisitions", "Diagnosis_Id", "dbo.Diagnosis", "Id");
            // These drops discard every existing link row. Life-stage links have no replacement
            // anywhere in this migration.
            DropTable("dbo.RequisitionDiagnosis");
            DropTable("dbo.RequisitionLifeStages");
            DropTable("dbo.RequisitionMedications");
            DropTable("dbo.OrderDiagnosis");
            DropTable("dbo.OrderLifeStages");
            DropTable("dbo.OrderMedications");
        }
        
        /// <summary>
        /// Reverses Up in the opposite dependency order. It recreates the old tables empty, removes
        /// the new keys, indexes, columns and tables, and then restores the old indexes and foreign
        /// keys.
        /// </summary>
        public override void Down()
        {
            // The composite primary key makes each order and medication pair unique, unlike the
            // identity-keyed link table. Indexes and foreign keys for these tables are added at
            // the end of Down.
            CreateTable(
                "dbo.OrderMedications",
                c => new
                    {
                        Order_Id = c.Int(nullable: false),
                        Medication_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Order_Id, t.Medication_Id });
            
            CreateTable(
                "dbo.OrderLifeStages",
                c => new
                    {
                        Order_Id = c.Int(nullable: false),
                        LifeStage_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Order_Id, t.LifeStage_Id });
            
            CreateTable(
                "dbo.OrderDiagnosis",
                c => new
                    {
                        Order_Id = c.Int(nullable: false),
                        Diagnosis_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Order_Id, t.Diagnosis_Id });
            
            CreateTable(
                "dbo.RequisitionMedications",
                c => new
                    {
                        Requisition_Id = c.Int(nullable: false),
                        Medication_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Requisition_Id, t.Medication_Id });
            
            CreateTable(
                "dbo.RequisitionLifeStages",
                c => new
                    {
                        Requisition_Id = c.Int(nullable: false),
                        LifeStage_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Requisition_Id, t.LifeStage_Id });
            
            CreateTable(
                "dbo.RequisitionDiagnosis",
                c => new
                    {
                        Requisition_Id = c.Int(nullable: false),
                        Diagnosis_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Requisition_Id, t.Diagnosis_Id });
            
            // The foreign keys go first, then the indexes, and then the columns. SQL Server will
            // not drop a column that an index or constraint still depends on.
            DropForeignKey("dbo.M2MMedicationOrder", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.M2MMedicationOrder", "MedicationId", "dbo.Medications");
            DropForeignKey("dbo.M2MMedicationRequisition", "RequisitionId", "dbo.Requisitions");
            DropForeignKey("dbo.M2MMedicationRequisition", "MedicationId", "dbo.Medications");
            DropForeignKey("dbo.Requisitions", "Diagnosis_Id", "dbo.Diagnosis");
            DropForeignKey("dbo.Orders", "Diagnosis_Id", "dbo.Diagnosis");
            DropIndex("dbo.M2MMedicationOrder", new[] { "MedicationId" });
            DropIndex("dbo.M2MMedicationOrder", new[] { "OrderId" });
            DropIndex("dbo.M2MMedicationRequisition", new[] { "MedicationId" });
            DropIndex("dbo.M2MMedicationRequisition", new[] { "RequisitionId" });
            DropIndex("dbo.Requisitions", new[] { "Diagnosis_Id" });
            DropIndex("dbo.Orders", new[] { "Diagnosis_Id" });
            // Any diagnosis assigned after Up is discarded and is not written back into the join
            // tables.
            DropColumn("dbo.Requisitions", "Diagnosis_Id");
            DropColumn("dbo.Orders", "Diagnosis_Id");
            // All medication link rows are discarded here, along with their flags, timestamps and
            // rowversions. The recreated join tables stay empty.
            DropTable("dbo.M2MMedicationOrder");
            DropTable("dbo.M2MMedicationRequisition");
            // Each of the twelve key columns in the old join tables gets its own non-unique index,
            // which matches what Up dropped.
            CreateIndex("dbo.OrderMedications", "Medication_Id");
            CreateIndex("dbo.OrderMedications", "Order_Id");
            CreateIndex("dbo.OrderLifeStages", "LifeStage_Id");
            CreateIndex("dbo.OrderLifeStages", "Order_Id");
            CreateIndex("dbo.OrderDiagnosis", "Diagnosis_Id");
            CreateIndex("dbo.OrderDiagnosis", "Order_Id");
            CreateIndex("dbo.RequisitionMedications", "Medication_Id");
            CreateIndex("dbo.RequisitionMedications", "Requisition_Id");
            CreateIndex("dbo.RequisitionLifeStages", "LifeStage_Id");
            CreateIndex("dbo.RequisitionLifeStages", "Requisition_Id");
            CreateIndex("dbo.RequisitionDiagnosis", "Diagnosis_Id");
            CreateIndex("dbo.RequisitionDiagnosis", "Requisition_Id");
            // Unlike the new link tables, these constraints cascade. For example, deleting one
            // Medication row removes its rows from both OrderMedications and
            // RequisitionMedications, and deleting an Order removes its medication, life-stage and
            // diagnosis links.
            AddForeignKey("dbo.OrderMedications", "Medication_Id", "dbo.Medications", "Id", cascadeDelete: true);
            AddForeignKey("dbo.OrderMedications", "Order_Id", "dbo.Orders", "Id", cascadeDelete: true);
            AddForeignKey("dbo.OrderLifeStages", "LifeStage_Id", "dbo.LifeStages", "Id", cascadeDelete: true);
            AddForeignKey("dbo.OrderLifeStages", "Order_Id", "dbo.Orders", "Id", cascadeDelete: true);
            AddForeignKey("dbo.OrderDiagnosis", "Diagnosis_Id", "dbo.Diagnosis", "Id", cascadeDelete: true);
            AddForeignKey("dbo.OrderDiagnosis", "Order_Id", "dbo.Orders", "Id", cascadeDelete: true);
            AddForeignKey("dbo.RequisitionMedications", "Medication_Id", "dbo.Medications", "Id", cascadeDelete: true);
            AddForeignKey("dbo.RequisitionMedications", "Requisition_Id", "dbo.Requisitions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.RequisitionLifeStages", "LifeStage_Id", "dbo.LifeStages", "Id", cascadeDelete: true);
            AddForeignKey("dbo.RequisitionLifeStages", "Requisition_Id", "dbo.Requisitions", "Id", cascadeDelete: true);
            AddForeignKey("dbo.RequisitionDiagnosis", "Diagnosis_Id", "dbo.Diagnosis", "Id", cascadeDelete: true);
            AddForeignKey("dbo.RequisitionDiagnosis", "Requisition_Id", "dbo.Requisitions", "Id", cascadeDelete: true);
        }
    }
}
