/*
 * Adds the database tables that link billing additional fees, life stages and diagnoses to both
 * orders and requisitions, and removes them again on rollback. Up builds six link tables, each
 * with a foreign key and an index to each of its two parent tables. Down undoes them in reverse:
 * foreign keys first, then indexes, then tables. The fee links carry their own data and an
 * identity key, while the life stage and diagnosis links are bare pairs keyed on both ids.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118CreatingOrderRequisitionRelationships : DbMigration
    {
        /// <summary>
        /// Every foreign key here uses cascade delete, so removing a parent row removes its links.
        /// For example, deleting order 5 deletes each row with OrderId 5 from the three order link
        /// tables, while the fee, life stage and diagnosis rows themselves stay.
        /// </summary>
        public override void Up()
        {
            // The fee-to-order link is a full row of its own: an identity Id is the key, and
            // Required, Quantity and Ignored record how the fee applies to that order. Because the
            // key is Id rather than the fee and order pair, this schema does not stop the same fee
            // being linked to one order more than once. CreatedAt and UpdatedAt accept null, and
            // rowversion is a SQL Server rowversion column that the server rewrites on every
            // insert and update.
            CreateTable(
                "dbo.M2MBillingAditionalFeeOrder",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AditionalFeeId = c.Int(nullable: false),
                        OrderId = c.Int(nullable: false),
                        Required = c.Boolean(nullable: false),
                        Quantity = c.Int(nullable: false),
                        Ignored = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(),
                        UpdatedAt = c.DateTime(),
                        rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingAditionalFees", t => t.AditionalFeeId, cascadeDelete: true)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .Index(t => t.OrderId)
                .Index(t => t.AditionalFeeId);
            
            // Same layout as the order fee table, pointed at requisitions instead, so fees attach
            // to a requisition with their own quantity and flags.
            CreateTable(
                "dbo.M2MBillingAditionalFeeRequisition",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AditionalFeeId = c.Int(nullable: false),
                        RequisitionId = c.Int(nullable: false),
                        Required = c.Boolean(nullable: false),
                        Quantity = c.Int(nullable: false),
                        Ignored = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(),
                        UpdatedAt = c.DateTime(),
                        rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingAditionalFees", t => t.AditionalFeeId, cascadeDelete: true)
                .ForeignKey("dbo.Requisitions", t => t.RequisitionId, cascadeDelete: true)
                .Index(t => t.RequisitionId)
                .Index(t => t.AditionalFeeId);
            
            // Plain join table with no columns but the two ids; the composite primary key lets
            // each life stage and order pair exist only once. An index is still made on each
            // column, on top of the key.
            CreateTable(
                "dbo.M2MBillingLifeStageOrder",
                t => new
                    {
                        LifeStageId = t.Int(nullable: false),
                        OrderId = t.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.LifeStageId, t.OrderId })
                .ForeignKey("dbo.BillingLifeStages", t => t.LifeStageId, cascadeDelete: true)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .Index(t => t.LifeStageId)
                .Index(t => t.OrderId);
            
            // Requisition counterpart of the life stage and order table, with the same composite
            // key and cascade rules.
            CreateTable(
                "dbo.M2MBillingLifeStageRequisition",
                t => new
                    {
                        LifeStageId = t.Int(nullable: false),
                        RequisitionId = t.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.LifeStageId, t.RequisitionId })
                .ForeignKey("dbo.BillingLifeStages", t => t.LifeStageId, cascadeDelete: true)
                .ForeignKey("dbo.Requisitions", t => t.RequisitionId, cascadeDelete: true)
                .Index(t => t.LifeStageId)
                .Index(t => t.RequisitionId);
            
            // Diagnosis and order pairs, keyed on both ids so a diagnosis is linked to a given
            // order at most once.
            CreateTable(
                "dbo.M2MBillingDiagnosisOrder",
                t => new
                    {
                        DiagnosisId = t.Int(nullable: false),
                        OrderId = t.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.DiagnosisId, t.OrderId })
                .ForeignKey("dbo.BillingDiagnosis", t => t.DiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .Index(t => t.DiagnosisId)
                .Index(t => t.OrderId);
            
            CreateTable(
                "dbo.M2MBillingDiagnosisRequisition",
                t => new
                    {
                        DiagnosisId = t.Int(nullable: false),
                        RequisitionId = t.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.DiagnosisId, t.RequisitionId })
                .ForeignKey("dbo.BillingDiagnosis", t => t.DiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.Requisitions", t => t.RequisitionId, cascadeDelete: true)
                .Index(t => t.DiagnosisId)
                .Index(t => t.RequisitionId);
            
        }
        
        /// <summary>
        /// Removes the six link tables and every row in them; Orders, Requisitions and the three
        /// billing tables are left as they are.
        /// </summary>
        public override void Down()
        {
            // Each call names the table, the column and the referenced table, and these must match
            // the constraints Up created.
            DropForeignKey("dbo.M2MBillingDiagnosisRequisition", "RequisitionId", "dbo.Requisitions");
            DropForeignKey("dbo.M2MBillingDiagnosisRequisition", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingDiagnosisOrder", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.M2MBillingDiagnosisOrder", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingLifeStageRequisition", "RequisitionId", "dbo.Requisitions");
            DropForeignKey("dbo.M2MBillingLifeStageRequisition", "LifeStageId", "dbo.BillingLifeStages");
            DropForeignKey("dbo.M2MBillingLifeStageOrder", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.M2MBillingLifeStageOrder", "LifeStageId", "dbo.BillingLifeStages");
            DropForeignKey("dbo.M2MBillingAditionalFeeRequisition", "RequisitionId", "dbo.Requisitions");
            DropForeignKey("dbo.M2MBillingAditionalFeeRequisition", "AditionalFeeId", "dbo.BillingAditionalFees");
            DropForeignKey("dbo.M2MBillingAditionalFeeOrder", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.M2MBillingAditionalFeeOrder", "AditionalFeeId", "dbo.BillingAditionalFees");
            // Indexes are identified by table and column list, matching the single-column indexes
            // Up made on each foreign key column.
            DropIndex("dbo.M2MBillingDiagnosisRequisition", new[] { "RequisitionId" });
            DropIndex("dbo.M2MBillingDiagnosisRequisition", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingDiagnosisOrder", new[] { "OrderId" });
            DropIndex("dbo.M2MBillingDiagnosisOrder", new[] { "DiagnosisId" });
            DropIndex("dbo.M2MBillingLifeStageRequisition", new[] { "RequisitionId" });
            DropIndex("dbo.M2MBillingLifeStageRequisition", new[] { "LifeStageId" });
            DropIndex("dbo.M2MBillingLifeStageOrder", new[] { "OrderId" });
            DropIndex("dbo.M2MBillingLifeStageOrder", new[] { "LifeStageId" });
            DropIndex("dbo.M2MBillingAditionalFeeRequisition", new[] { "AditionalFeeId" });
            DropIndex("dbo.M2MBillingAditionalFeeRequisition", new[] { "RequisitionId" });
            DropIndex("dbo.M2MBillingAditionalFeeOrder", new[] { "AditionalFeeId" });
            DropIndex("dbo.M2MBillingAditionalFeeOrder", new[] { "OrderId" });
            // Tables go in the reverse of their creation order, once their constraints and indexes
            // are gone.
            DropTable("dbo.M2MBillingDiagnosisRequisition");
            DropTable("dbo.M2MBillingDiagnosisOrder");
            DropTable("dbo.M2MBillingLifeStageRequisition");
            DropTable("dbo.M2MBillingLifeStageOrder");
            DropTable("dbo.M2MBillingAditionalFeeRequisition");
            DropTable("dbo.M2MBillingAditionalFeeOrder");
        }
    }
}
