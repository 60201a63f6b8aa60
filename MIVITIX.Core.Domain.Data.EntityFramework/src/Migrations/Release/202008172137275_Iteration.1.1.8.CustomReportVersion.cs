/*
 * Adds required integer Version and Status columns to custom reports and marks every existing
 * report as version 1.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118CustomReportVersion : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.CustomReports", "Version", c => c.Int(nullable: false));
            AddColumn("dbo.CustomReports", "Status", c => c.Int(nullable: false));
            // This must follow the AddColumn calls because Version has to exist first. Status is
            // not set here and keeps the value the column was created with.
            Sql("Update dbo.CustomReports Set Version = 1");
        }
        
        public override void Down()
        {
            // Rollback drops both columns, and any version or status values stored in them are
            // lost.
            DropColumn("dbo.CustomReports", "Status");
            DropColumn("dbo.CustomReports", "Version");
        }
    }
}
