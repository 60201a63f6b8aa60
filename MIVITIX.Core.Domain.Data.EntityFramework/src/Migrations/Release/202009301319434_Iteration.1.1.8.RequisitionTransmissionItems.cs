/*
 * Sets up a many-to-many link between RequisitionTransmissionItems and Requisitions, and creates
 * RequisitionTransmissionItems keyed by the same Id as its TransmissionItems row; Down removes it
 * all.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118RequisitionTransmissionItems : DbMigration
    {
        public override void Up()
        {
            // The join table's composite key means each item/requisition pair can appear only
            // once, and cascade deletes remove link rows when either side is deleted.
            CreateTable(
                "dbo.RequisitionTransmissionItemsRequisitions",
                c => new
                    {
                        RequisitionTransmissionItems_Id = c.Int(nullable: false),
                        Requisition_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.RequisitionTransmissionItems_Id, t.Requisition_Id })
                .ForeignKey("dbo.RequisitionTransmissionItems", t => t.RequisitionTransmissionItems_Id, cascadeDelete: true)
                .ForeignKey("dbo.Requisitions", t => t.Requisition_Id, cascadeDelete: true)
                .Index(t => t.RequisitionTransmissionItems_Id)
                .Index(t => t.Requisition_Id);
            
            // Id is both the primary key and a foreign key to TransmissionItems, so each row
            // extends an existing TransmissionItems row that has the same Id.
            CreateTable(
                "dbo.RequisitionTransmissionItems",
                c => new
                {
                    Id = c.Int(nullable: false)
                })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TransmissionItems", t => t.Id)
                .Index(t => t.Id);
        }

        public override void Down()
        {
            // Foreign keys are dropped before the indexes and tables, because a table cannot be
            // dropped while a constraint still references it.
            DropForeignKey("dbo.RequisitionTransmissionItems", "Id", "dbo.TransmissionItems");
            DropForeignKey("dbo.RequisitionTransmissionItemsRequisitions", "Requisition_Id", "dbo.Requisitions");
            DropForeignKey("dbo.RequisitionTransmissionItemsRequisitions", "RequisitionTransmissionItems_Id", "dbo.RequisitionTransmissionItems");
            DropIndex("dbo.RequisitionTransmissionItems", new[] { "Id" });
            DropIndex("dbo.RequisitionTransmissionItemsRequisitions", new[] { "Requisition_Id" });
            DropIndex("dbo.RequisitionTransmissionItemsRequisitions", new[] { "RequisitionTransmissionItems_Id" });
            DropTable("dbo.RequisitionTransmissionItems");
            DropTable("dbo.RequisitionTransmissionItemsRequisitions");
        }
    }
}
