namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ReportSetting_RequisitionCustomReport : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118ReportSetting_RequisitionCustomReport));
        
        public override void Up()
        {
            AddColumn("dbo.ReportSettings", "RequsitionCustomReportId", c => c.Int());
            AddColumn("dbo.ReportSettings", "RequsitionCustomReportFaxId", c => c.Int());
            CreateIndex("dbo.ReportSettings", "RequsitionCustomReportId");
            CreateIndex("dbo.ReportSettings", "RequsitionCustomReportFaxId");
            AddForeignKey("dbo.ReportSettings", "RequsitionCustomReportId", "dbo.CustomReports", "Id");
            AddForeignKey("dbo.ReportSettings", "RequsitionCustomReportFaxId", "dbo.CustomReports", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ReportSettings", "RequsitionCustomReportFaxId", "dbo.CustomReports");
            DropForeignKey("dbo.ReportSettings", "RequsitionCustomReportId", "dbo.CustomReports");
            DropIndex("dbo.ReportSettings", new[] { "RequsitionCustomReportFaxId" });
            DropIndex("dbo.ReportSettings", new[] { "RequsitionCustomReportId" });
            DropColumn("dbo.ReportSettings", "RequsitionCustomReportFaxId");
            DropColumn("dbo.ReportSettings", "RequsitionCustomReportId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202009231812538_Iteration.1.1.8.ReportSetting_RequisitionCustomReport"; }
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
