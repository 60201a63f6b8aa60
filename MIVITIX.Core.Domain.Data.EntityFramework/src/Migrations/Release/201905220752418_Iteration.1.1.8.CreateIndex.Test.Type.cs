/*
 * Adds an index on the Type column of dbo.Tests when applied, and Down drops that same index to
 * roll it back.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118CreateIndexTestType : DbMigration
    {
        public override void Up()
        {
            CreateIndex("dbo.Tests", "Type");
        }
        
        public override void Down()
        {
            DropIndex("dbo.Tests", new[] { "Type" });
        }
    }
}
