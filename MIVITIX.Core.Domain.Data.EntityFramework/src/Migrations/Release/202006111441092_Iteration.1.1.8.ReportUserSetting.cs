/*
 * Entity Framework 6 code-first migration that adds per-user report settings. Up creates two
 * tables tied to employees, one of them also tied to custom reports, and gives each custom report
 * an optional owner and a file name. Down removes these in dependency order: constraints first,
 * then indexes, columns and finally tables.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118ReportUserSetting : DbMigration
    {
        public override void Up()
        {
            // Each row links one custom report to one employee. Both foreign keys cascade, so
            // deleting a report or an employee also deletes its rows here. RowVersion is a
            // rowversion column that the database changes on every write, which EF uses for
            // optimistic concurrency checks.
            CreateTable(
                "dbo.CustomReportUserSettings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ReportId = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                        Name = c.String(maxLength: 300),
                        CreatedBy = c.Int(nullable: false),
                        LastModifiedBy = c.Int(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        LastModified = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomReports", t => t.ReportId, cascadeDelete: true)
                .ForeignKey("dbo.Employees", t => t.UserId, cascadeDelete: true)
                .Index(t => t.ReportId)
                .Index(t => t.UserId);
            
            // Holds an integer Level per employee, and rows are deleted along with their employee.
            CreateTable(
                "dbo.ReportUserSettings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        UserId = c.Int(nullable: false),
                        Level = c.Int(nullable: false),
                        CreatedBy = c.Int(nullable: false),
                        LastModifiedBy = c.Int(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        LastModified = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Employees", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId);
            
            AddColumn("dbo.CustomReports", "FileName", c => c.String(maxLength: 500));
            // UserId is nullable, so existing report rows stay valid with no owner.
            AddColumn("dbo.CustomReports", "UserId", c => c.Int());
            CreateIndex("dbo.CustomReports", "UserId");
            // This foreign key has no cascade, so the database rejects deleting an employee who is
            // still a report's owner.
            AddForeignKey("dbo.CustomReports", "UserId", "dbo.Employees", "Id");
        }
        
        public override void Down()
        {
            // Foreign keys must go first, because the indexes and columns they use cannot be
            // dropped while a constraint still references them.
            DropForeignKey("dbo.ReportUserSettings", "UserId", "dbo.Employees");
            DropForeignKey("dbo.CustomReports", "UserId", "dbo.Employees");
            DropForeignKey("dbo.CustomReportUserSettings", "UserId", "dbo.Employees");
            DropForeignKey("dbo.CustomReportUserSettings", "ReportId", "dbo.CustomReports");
            DropIndex("dbo.ReportUserSettings", new[] { "UserId" });
            DropIndex("dbo.CustomReportUserSettings", new[] { "UserId" });
            DropIndex("dbo.CustomReportUserSettings", new[] { "ReportId" });
            DropIndex("dbo.CustomReports", new[] { "UserId" });
            // Dropping these columns discards any owners and file names stored after Up ran.
            DropColumn("dbo.CustomReports", "UserId");
            DropColumn("dbo.CustomReports", "FileName");
            DropTable("dbo.ReportUserSettings");
            DropTable("dbo.CustomReportUserSettings");
        }
    }
}
