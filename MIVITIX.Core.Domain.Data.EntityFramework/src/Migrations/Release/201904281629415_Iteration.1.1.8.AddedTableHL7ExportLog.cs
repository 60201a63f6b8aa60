/*
 * Schema migration that creates the HL7ExportLog table and gives HL7FT1BilleableItem a nullable
 * Hl7ExportLogId column; Down undoes both, dropping the column before the table.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddedTableHl7ExportLog : DbMigration
    {
        public override void Up()
        {
            // Version is a SQL Server rowversion, so the database sets it on insert and changes it
            // on every update of the row.
            CreateTable(
                "dbo.HL7ExportLog",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        TotalCount = c.Int(nullable: false),
                        ExportDate = c.DateTime(),
                        IsNew = c.Boolean(nullable: false),
                        IncidentExportIds = c.String(),
                        DateOfServiceFrom = c.DateTime(),
                        DateOfServiceTo = c.DateTime(),
                        Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            // The column is nullable and no foreign key or index is declared, so existing billable
            // items are left with a null link.
            AddColumn("dbo.HL7FT1BilleableItem", "Hl7ExportLogId", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("dbo.HL7FT1BilleableItem", "Hl7ExportLogId");
            DropTable("dbo.HL7ExportLog");
        }
    }
}
