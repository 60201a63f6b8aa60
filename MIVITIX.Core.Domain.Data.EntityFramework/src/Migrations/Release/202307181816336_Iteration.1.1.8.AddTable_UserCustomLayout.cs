namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddTable_UserCustomLayout : DbMigration, IMigrationMetadata
    {
        string IMigrationMetadata.Id
        {
            get { return "202307181816336_Iteration.1.1.8.AddTable_UserCustomLayout"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118AddTable_UserCustomLayout));
        
        public override void Up()
        {
            CreateTable(
                "dbo.UserCustomLayouts",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        LayoutName = c.String(maxLength: 100),
                        PageName = c.String(),
                        SortOrder = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                        Serialization = c.Binary(),
                        Autoload = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(),
                        ModifiedOn = c.DateTime(),
                        DotNetRowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Employees", t => t.UserId, cascadeDelete: true)
                .Index(t => t.UserId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.UserCustomLayouts", "UserId", "dbo.Employees");
            DropIndex("dbo.UserCustomLayouts", new[] { "UserId" });
            DropTable("dbo.UserCustomLayouts");
        }
    }
}
