/*
 * Creates the WebResultSettings table, in which each row belongs to one test, and drops the table
 * again on rollback.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118WebResultSetting : DbMigration
    {
        public override void Up()
        {
            // TestId is indexed but not unique, so a test may have several settings rows, and
            // cascadeDelete removes them when their test is deleted. RowVersion is a SQL Server
            // rowversion column that the database changes on every update of the row, and every
            // column except the two dates is required.
            CreateTable(
                "dbo.WebResultSettings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TestId = c.Int(nullable: false),
                        MoreInfoSearchBy = c.Int(nullable: false),
                        MoreInfoFlag = c.Boolean(nullable: false),
                        LastModifiedDate = c.DateTime(),
                        CreatedDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Tests", t => t.TestId, cascadeDelete: true)
                .Index(t => t.TestId);
            
        }
        
        public override void Down()
        {
            // The foreign key and the index are removed before the table they belong to.
            DropForeignKey("dbo.WebResultSettings", "TestId", "dbo.Tests");
            DropIndex("dbo.WebResultSettings", new[] { "TestId" });
            DropTable("dbo.WebResultSettings");
        }
    }
}
