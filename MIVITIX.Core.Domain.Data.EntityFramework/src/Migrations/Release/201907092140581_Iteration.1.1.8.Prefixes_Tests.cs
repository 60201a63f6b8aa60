using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
    
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118Prefixes_Tests : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Prefixes_Tests));
        
        public override void Up()
        {
            var i = CreateTable(
                "dbo.TestPathologyPrefixes",
                c => new
                    {
                        Test_Id = c.Int(nullable: false),
                        PathologyPrefix_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Test_Id, t.PathologyPrefix_Id });
            i.ForeignKey("dbo.Tests", t => t.Test_Id, cascadeDelete: true);
            i.ForeignKey("dbo.PathologyPrefixes", t => t.PathologyPrefix_Id, cascadeDelete: true);
            i.Index(t => t.Test_Id);
            i.Index(t => t.PathologyPrefix_Id);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TestPathologyPrefixes", "PathologyPrefix_Id", "dbo.PathologyPrefixes");
            DropForeignKey("dbo.TestPathologyPrefixes", "Test_Id", "dbo.Tests");
            DropIndex("dbo.TestPathologyPrefixes", new[] { "PathologyPrefix_Id" });
            DropIndex("dbo.TestPathologyPrefixes", new[] { "Test_Id" });
            DropTable("dbo.TestPathologyPrefixes");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201907092140581_Iteration.1.1.8.Prefixes_Tests"; }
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
