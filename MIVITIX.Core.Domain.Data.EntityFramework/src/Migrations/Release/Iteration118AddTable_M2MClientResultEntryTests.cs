namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddTable_M2MClientResultEntryTests : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118AddTable_M2MClientResultEntryTests));

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202111122019585_Iteration.1.1.8.AddTable_M2MClientResultEntryTests"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        public override void Up()
        {
            CreateTable(
                "dbo.M2MClientResultEntryTests",
                c => new
                    {
                        Client_Id = c.Int(nullable: false),
                        Test_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Client_Id, t.Test_Id })
                .ForeignKey("dbo.Clients", t => t.Client_Id, cascadeDelete: true)
                .ForeignKey("dbo.Tests", t => t.Test_Id, cascadeDelete: true)
                .Index(t => t.Client_Id)
                .Index(t => t.Test_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MClientResultEntryTests", "Test_Id", "dbo.Tests");
            DropForeignKey("dbo.M2MClientResultEntryTests", "Client_Id", "dbo.Clients");
            DropIndex("dbo.M2MClientResultEntryTests", new[] { "Test_Id" });
            DropIndex("dbo.M2MClientResultEntryTests", new[] { "Client_Id" });
            DropTable("dbo.M2MClientResultEntryTests");
        }
    }
}
