namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ReportSetting_CustomReport : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118ReportSetting_CustomReport));
        
        public override void Up()
        {
            AddColumn("dbo.CustomReports", "FaxVersion", c => c.Boolean(nullable: false));
            AddColumn("dbo.ReportSettings", "CustomReportId", c => c.Int());
            AddColumn("dbo.ReportSettings", "CustomReportFaxId", c => c.Int());
            CreateIndex("dbo.ReportSettings", "CustomReportId");
            CreateIndex("dbo.ReportSettings", "CustomReportFaxId");
            AddForeignKey("dbo.ReportSettings", "CustomReportId", "dbo.CustomReports", "Id");
            AddForeignKey("dbo.ReportSettings", "CustomReportFaxId", "dbo.CustomReports", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ReportSettings", "CustomReportFaxId", "dbo.CustomReports");
            DropForeignKey("dbo.ReportSettings", "CustomReportId", "dbo.CustomReports");
            DropIndex("dbo.ReportSettings", new[] { "CustomReportFaxId" });
            DropIndex("dbo.ReportSettings", new[] { "CustomReportId" });
            DropColumn("dbo.ReportSettings", "CustomReportFaxId");
            DropColumn("dbo.ReportSettings", "CustomReportId");
            DropColumn("dbo.CustomReports", "FaxVersion");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202009182044274_Iteration.1.1.8.ReportSetting_CustomReport"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
