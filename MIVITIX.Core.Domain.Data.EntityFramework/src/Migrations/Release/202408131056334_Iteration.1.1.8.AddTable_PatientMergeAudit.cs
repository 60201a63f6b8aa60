/*
 * Adds a table that records a patient merge and four join tables that link each audit row to
 * orders, requisitions, standing orders and billing transactions. The table holds two copies of
 * the same set of patient fields, one prefixed Original and one prefixed Deleted. Up builds the
 * main table first because each join table's foreign key points at it. Down undoes the same work
 * in reverse: constraints, then indexes, then tables. The other part of this partial class
 * supplies the migration Id and stored model snapshot that Entity Framework uses to place this
 * step in the migration history.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddTable_PatientMergeAudit : DbMigration
    {
        /// <summary>
        /// Entity Framework calls this when the database moves forward to or past this migration.
        /// The steps run in order, so PatientMergeAudits must exist before any join table declares
        /// a foreign key to it; moving a join table above it would make that constraint fail.
        /// </summary>
        public override void Up()
        {
            // Both patient halves share one shape: ExtId, first name and last name are required
            // and everything else may be null, so a merge can be recorded for a patient with no
            // birthdate or address. The eight location foreign keys are nullable and declared
            // without cascade delete, so the database refuses to delete a city, state, country or
            // zip code still referenced by an audit row instead of removing the audit. Each of
            // these keys gets its own index. RecordVersion is a rowversion that the server
            // rewrites on every insert and update, so it can be compared to detect concurrent
            // edits.
            CreateTable(
                "dbo.PatientMergeAudits",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        MergeDate = c.DateTime(nullable: false),
                        OriginalPatientExtId = c.String(nullable: false, maxLength: 20),
                        OriginalPatientFirstName = c.String(nullable: false, maxLength: 50),
                        OriginalPatientMiddleName = c.String(maxLength: 50),
                        OriginalPatientLastName = c.String(nullable: false, maxLength: 50),
                        OriginalPatientBirthdate = c.DateTime(),
                        OriginalPatientTitle = c.String(maxLength: 10),
                        OriginalPatientState = c.String(maxLength: 30),
                        OriginalPatientMaritalStatus = c.String(maxLength: 20),
                        OriginalPatientSex = c.String(maxLength: 10),
                        OriginalPatientCountryId = c.Int(),
                        OriginalPatientStateId = c.Int(),
                        OriginalPatientCityId = c.Int(),
                        OriginalPatientZipCodeId = c.Int(),
                        OriginalPatientLabel1 = c.String(maxLength: 4),
                        OriginalPatientLabel2 = c.String(maxLength: 21),
                        OriginalPatientLabel3 = c.String(maxLength: 21),
                        OriginalPatientLabel4 = c.String(maxLength: 21),
                        OriginalPatientOP1_Comments = c.String(maxLength: 50),
                        OriginalPatientOP2_Comments = c.String(maxLength: 50),
                        OriginalPatientOP3_Comments = c.String(maxLength: 250),
                        DeletedPatientExtId = c.String(nullable: false, maxLength: 20),
                        DeletedPatientFirstName = c.String(nullable: false, maxLength: 50),
                        DeletedPatientMiddleName = c.String(maxLength: 50),
                        DeletedPatientLastName = c.String(nullable: false, maxLength: 50),
                        DeletedPatientBirthdate = c.DateTime(),
                        DeletedPatientTitle = c.String(maxLength: 10),
                        DeletedPatientState = c.String(maxLength: 30),
                        DeletedPatientMaritalStatus = c.String(maxLength: 20),
                        DeletedPatientSex = c.String(maxLength: 10),
                        DeletedPatientCountryId = c.Int(),
                        DeletedPatientStateId = c.Int(),
                        DeletedPatientCityId = c.Int(),
                        DeletedPatientZipCodeId = c.Int(),
                        DeletedPatientLabel1 = c.String(maxLength: 4),
                        DeletedPatientLabel2 = c.String(maxLength: 21),
                        DeletedPatientLabel3 = c.String(maxLength: 21),
                        DeletedPatientLabel4 = c.String(maxLength: 21),
                        DeletedPatientOP1_Comments = c.String(maxLength: 50),
                        DeletedPatientOP2_Comments = c.String(maxLength: 50),
                        DeletedPatientOP3_Comments = c.String(maxLength: 250),
                        DeleteStatus = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        ModifiedDate = c.DateTime(),
                        RecordVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Cities", t => t.DeletedPatientCityId)
                .ForeignKey("dbo.Countries", t => t.DeletedPatientCountryId)
                .ForeignKey("dbo.States", t => t.DeletedPatientStateId)
                .ForeignKey("dbo.ZipCodes", t => t.DeletedPatientZipCodeId)
                .ForeignKey("dbo.Cities", t => t.OriginalPatientCityId)
                .ForeignKey("dbo.Countries", t => t.OriginalPatientCountryId)
                .ForeignKey("dbo.States", t => t.OriginalPatientStateId)
                .ForeignKey("dbo.ZipCodes", t => t.OriginalPatientZipCodeId)
                .Index(t => t.OriginalPatientCountryId)
                .Index(t => t.OriginalPatientStateId)
                .Index(t => t.OriginalPatientCityId)
                .Index(t => t.OriginalPatientZipCodeId)
                .Index(t => t.DeletedPatientCountryId)
                .Index(t => t.DeletedPatientStateId)
                .Index(t => t.DeletedPatientCityId)
                .Index(t => t.DeletedPatientZipCodeId);
            
            // Many-to-many link between audits and orders. The composite key allows each
            // audit-order pair only once. Cascade delete on both sides means that deleting either
            // the audit row or the order removes the link row, leaving the other side intact.
            CreateTable(
                "dbo.PatientMergeAuditOrders",
                c => new
                    {
                        PatientMergeAudit_Id = c.Int(nullable: false),
                        Order_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PatientMergeAudit_Id, t.Order_Id })
                .ForeignKey("dbo.PatientMergeAudits", t => t.PatientMergeAudit_Id, cascadeDelete: true)
                .ForeignKey("dbo.Orders", t => t.Order_Id, cascadeDelete: true)
                .Index(t => t.PatientMergeAudit_Id)
                .Index(t => t.Order_Id);
            
            // Same pattern for requisitions: one row per audit-requisition pair, removed
            // automatically when either end is deleted.
            CreateTable(
                "dbo.PatientMergeAuditRequisitions",
                c => new
                    {
                        PatientMergeAudit_Id = c.Int(nullable: false),
                        Requisition_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PatientMergeAudit_Id, t.Requisition_Id })
                .ForeignKey("dbo.PatientMergeAudits", t => t.PatientMergeAudit_Id, cascadeDelete: true)
                .ForeignKey("dbo.Requisitions", t => t.Requisition_Id, cascadeDelete: true)
                .Index(t => t.PatientMergeAudit_Id)
                .Index(t => t.Requisition_Id);
            
            // Same pattern for standing orders; a StandingOrder_Id must already exist in
            // dbo.StandingOrders when a link is inserted, because the foreign key is checked on
            // insert.
            CreateTable(
                "dbo.PatientMergeAuditStandingOrders",
                c => new
                    {
                        PatientMergeAudit_Id = c.Int(nullable: false),
                        StandingOrder_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PatientMergeAudit_Id, t.StandingOrder_Id })
                .ForeignKey("dbo.PatientMergeAudits", t => t.PatientMergeAudit_Id, cascadeDelete: true)
                .ForeignKey("dbo.StandingOrders", t => t.StandingOrder_Id, cascadeDelete: true)
                .Index(t => t.PatientMergeAudit_Id)
                .Index(t => t.StandingOrder_Id);
            
            // Last link table. With four link tables cascading from PatientMergeAudits, deleting
            // one audit row clears its order, requisition, standing order and billing links in the
            // same statement.
            CreateTable(
                "dbo.PatientMergeAuditBillingTransactions",
                c => new
                    {
                        PatientMergeAudit_Id = c.Int(nullable: false),
                        BillingTransaction_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.PatientMergeAudit_Id, t.BillingTransaction_Id })
                .ForeignKey("dbo.PatientMergeAudits", t => t.PatientMergeAudit_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingTransactions", t => t.BillingTransaction_Id, cascadeDelete: true)
                .Index(t => t.PatientMergeAudit_Id)
                .Index(t => t.BillingTransaction_Id);
        }
        
        /// <summary>
        /// Runs when the database is rolled back below this migration and must leave the schema as
        /// it was before Up. Only objects that Up created are removed, so rows in Orders,
        /// Requisitions and the other referenced tables survive, while all audit rows and their
        /// links are lost.
        /// </summary>
        public override void Down()
        {
            // Constraints are dropped before indexes and tables. Each call names the dependent
            // table, its column and the principal table, the same triple Up used, and EF derives
            // the constraint name from these, so this list must stay in step with Up.
            DropForeignKey("dbo.PatientMergeAuditBillingTransactions", "BillingTransaction_Id", "dbo.BillingTransactions");
            DropForeignKey("dbo.PatientMergeAuditBillingTransactions", "PatientMergeAudit_Id", "dbo.PatientMergeAudits");
            DropForeignKey("dbo.PatientMergeAuditStandingOrders", "StandingOrder_Id", "dbo.StandingOrders");
            DropForeignKey("dbo.PatientMergeAuditStandingOrders", "PatientMergeAudit_Id", "dbo.PatientMergeAudits");
            DropForeignKey("dbo.PatientMergeAuditRequisitions", "Requisition_Id", "dbo.Requisitions");
            DropForeignKey("dbo.PatientMergeAuditRequisitions", "PatientMergeAudit_Id", "dbo.PatientMergeAudits");
            // The main table's location keys are interleaved with the order link's keys. The order
            // among these DropForeignKey calls does not matter, because no constraint depends on
            // another.
            DropForeignKey("dbo.PatientMergeAudits", "OriginalPatientZipCodeId", "dbo.ZipCodes");
            DropForeignKey("dbo.PatientMergeAudits", "OriginalPatientStateId", "dbo.States");
            DropForeignKey("dbo.PatientMergeAudits", "OriginalPatientCountryId", "dbo.Countries");
            DropForeignKey("dbo.PatientMergeAudits", "OriginalPatientCityId", "dbo.Cities");
            DropForeignKey("dbo.PatientMergeAuditOrders", "Order_Id", "dbo.Orders");
            DropForeignKey("dbo.PatientMergeAuditOrders", "PatientMergeAudit_Id", "dbo.PatientMergeAudits");
            DropForeignKey("dbo.PatientMergeAudits", "DeletedPatientZipCodeId", "dbo.ZipCodes");
            DropForeignKey("dbo.PatientMergeAudits", "DeletedPatientStateId", "dbo.States");
            DropForeignKey("dbo.PatientMergeAudits", "DeletedPatientCountryId", "dbo.Countries");
            DropForeignKey("dbo.PatientMergeAudits", "DeletedPatientCityId", "dbo.Cities");
            // Indexes go next, once no constraint remains on their columns. The column arrays must
            // match Up's Index calls so that EF derives the same index names.
            DropIndex("dbo.PatientMergeAuditBillingTransactions", new[] { "BillingTransaction_Id" });
            DropIndex("dbo.PatientMergeAuditBillingTransactions", new[] { "PatientMergeAudit_Id" });
            DropIndex("dbo.PatientMergeAuditStandingOrders", new[] { "StandingOrder_Id" });
            DropIndex("dbo.PatientMergeAuditStandingOrders", new[] { "PatientMergeAudit_Id" });
            DropIndex("dbo.PatientMergeAuditRequisitions", new[] { "Requisition_Id" });
            DropIndex("dbo.PatientMergeAuditRequisitions", new[] { "PatientMergeAudit_Id" });
            DropIndex("dbo.PatientMergeAuditOrders", new[] { "Order_Id" });
            DropIndex("dbo.PatientMergeAuditOrders", new[] { "PatientMergeAudit_Id" });
            DropIndex("dbo.PatientMergeAudits", new[] { "DeletedPatientZipCodeId" });
            DropIndex("dbo.PatientMergeAudits", new[] { "DeletedPatientCityId" });
            DropIndex("dbo.PatientMergeAudits", new[] { "DeletedPatientStateId" });
            DropIndex("dbo.PatientMergeAudits", new[] { "DeletedPatientCountryId" });
            DropIndex("dbo.PatientMergeAudits", new[] { "OriginalPatientZipCodeId" });
            DropIndex("dbo.PatientMergeAudits", new[] { "OriginalPatientCityId" });
            DropIndex("dbo.PatientMergeAudits", new[] { "OriginalPatientStateId" });
            DropIndex("dbo.PatientMergeAudits", new[] { "OriginalPatientCountryId" });
            // Link tables are dropped before PatientMergeAudits, the reverse of creation, so the
            // main table goes last once nothing refers to it.
            DropTable("dbo.PatientMergeAuditBillingTransactions");
            DropTable("dbo.PatientMergeAuditStandingOrders");
            DropTable("dbo.PatientMergeAuditRequisitions");
            DropTable("dbo.PatientMergeAuditOrders");
            DropTable("dbo.PatientMergeAudits");
        }
    }
}
