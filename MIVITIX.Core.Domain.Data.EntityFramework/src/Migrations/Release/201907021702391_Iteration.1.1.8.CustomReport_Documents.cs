using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
    
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118CustomReport_Documents : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118CustomReport_Documents));
        
        public override void Up()
        {
            var i = CreateTable(
                "dbo.DocumentCustomReports",
                c => new
                    {
                        Document_Id = c.Int(nullable: false),
                        CustomReport_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Document_Id, t.CustomReport_Id });
            i.ForeignKey("dbo.Documents", t => t.Document_Id, cascadeDelete: true);
            i.ForeignKey("dbo.CustomReports", t => t.CustomReport_Id, cascadeDelete: true);
            i.Index(t => t.Document_Id);
            i.Index(t => t.CustomReport_Id);
            AddColumn("dbo.ReportSettings", "ShowCollectionTime", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.DocumentCustomReports", "CustomReport_Id", "dbo.CustomReports");
            DropForeignKey("dbo.DocumentCustomReports", "Document_Id", "dbo.Documents");
            DropIndex("dbo.DocumentCustomReports", new[] { "CustomReport_Id" });
            DropIndex("dbo.DocumentCustomReports", new[] { "Document_Id" });
            DropColumn("dbo.ReportSettings", "ShowCollectionTime");
            DropTable("dbo.DocumentCustomReports");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201907021702391_Iteration.1.1.8.CustomReport_Documents"; }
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
