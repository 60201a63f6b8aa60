/*
 * Adds an optional text column, AlertMessagePlainText, to the UnreportableResults table on
 * upgrade, and removes it again on downgrade.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddedAlertMessagePlainText_UnreportableResult : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.UnreportableResults", "AlertMessagePlainText", c => c.String());
        }
        
        public override void Down()
        {
            // Dropping the column also discards any values stored in it.
            DropColumn("dbo.UnreportableResults", "AlertMessagePlainText");
        }
    }
}
