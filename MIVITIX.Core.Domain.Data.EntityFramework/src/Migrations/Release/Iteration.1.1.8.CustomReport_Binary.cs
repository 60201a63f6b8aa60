namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118CustomReport_Binary : System.Data.Entity.Migrations.DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.CustomReportBinaries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        BinaryObject = c.Binary(),
                        DeleteAfter = c.Boolean(nullable: false),
                        CreationDate = c.DateTime(),
                        ModificationDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CustomReports", t => t.Id)
                .Index(t => t.Id);
            
            Sql("INSERT INTO dbo.CustomReportBinaries (Id, BinaryObject, DeleteAfter, CreationDate, ModificationDate) SELECT Id, ReportFile, 0, GETDATE(), NULL FROM dbo.CustomReports WHERE ReportFile IS NOT NULL");
            DropColumn("dbo.CustomReports", "ReportFile");
        }
        
        public override void Down()
        {
            AddColumn("dbo.CustomReports", "ReportFile", c => c.Binary());
            DropForeignKey("dbo.CustomReportBinaries", "Id", "dbo.CustomReports");
            DropIndex("dbo.CustomReportBinaries", new[] { "Id" });
            DropTable("dbo.CustomReportBinaries");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201906112319198_Iteration.1.1.8.CustomReport_Binary"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118CustomReport_Binary));
    }
}
