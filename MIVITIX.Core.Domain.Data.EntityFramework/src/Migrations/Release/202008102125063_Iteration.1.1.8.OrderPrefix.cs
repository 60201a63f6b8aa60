/*
 * Adds a two-character OrderPrefix column to locations, then runs a SQL script held in the project
 * resources once the column exists.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class Iteration118OrderPrefix : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Locations", "OrderPrefix", c => c.String(maxLength: 2));
            Sql(Properties.Resources.updateTrigger_OrderCode_OrderPrefix);
        }
        
        public override void Down()
        {
            // The revert script runs first, while OrderPrefix still exists, and the column is
            // dropped after it.
            Sql(Properties.Resources.revertirTrigger_OrderCode_OrderPrefix);
            DropColumn("dbo.Locations", "OrderPrefix");
        }
    }
}
