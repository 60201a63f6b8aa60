using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
    
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118GeneralSettings : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118GeneralSettings));
        
        public override void Up()
        {
            CreateTable(
                "dbo.Settings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Type = c.String(maxLength: 100),
                        Value = c.Binary(),
                        Enabled = c.Boolean(nullable: false),
                        CreatedAt = c.DateTime(),
                        UpdatedAt = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Type, unique: true);
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.Settings", new[] { "Type" });
            DropTable("dbo.Settings");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201908281827292_Iteration.1.1.8.General.Settings"; }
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
