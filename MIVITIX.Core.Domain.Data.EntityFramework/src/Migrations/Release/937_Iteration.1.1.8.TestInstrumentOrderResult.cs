/*
 * Adds two required boolean columns, Order and Result, to dbo.TestInstruments, and Down drops them
 * again in reverse order so that a rollback restores the earlier table.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118TestInstrumentOrderResult : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.TestInstruments", "Order", c => c.Boolean(nullable: false));
            AddColumn("dbo.TestInstruments", "Result", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TestInstruments", "Result");
            DropColumn("dbo.TestInstruments", "Order");
        }
    }
}
