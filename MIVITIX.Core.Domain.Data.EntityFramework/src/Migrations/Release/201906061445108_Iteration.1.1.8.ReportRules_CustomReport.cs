namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ReportRules_CustomReport : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118ReportRules_CustomReport));
        
        string IMigrationMetadata.Id
        {
            get { return "201906061445108_Iteration.1.1.8.ReportRules_CustomReport"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.ReportRules", "CustomReportId", c => c.Int());
            AddColumn("dbo.CustomReports", "IncludeReporRules", c => c.Boolean(nullable: false));
            AddColumn("dbo.CustomReports", "Comment", c => c.String(maxLength: 3000));
            AddColumn("dbo.TransmissionReports", "CustomReportId", c => c.Int());
            CreateIndex("dbo.ReportRules", "CustomReportId");
            CreateIndex("dbo.TransmissionReports", "CustomReportId");
            AddForeignKey("dbo.ReportRules", "CustomReportId", "dbo.CustomReports", "Id", cascadeDelete: true);
            AddForeignKey("dbo.TransmissionReports", "CustomReportId", "dbo.CustomReports", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransmissionReports", "CustomReportId", "dbo.CustomReports");
            DropForeignKey("dbo.ReportRules", "CustomReportId", "dbo.CustomReports");
            DropIndex("dbo.TransmissionReports", new[] { "CustomReportId" });
            DropIndex("dbo.ReportRules", new[] { "CustomReportId" });
            DropColumn("dbo.TransmissionReports", "CustomReportId");
            DropColumn("dbo.CustomReports", "Comment");
            DropColumn("dbo.CustomReports", "IncludeReporRules");
            DropColumn("dbo.ReportRules", "CustomReportId");
        }
    }
}
