/*
 * Lifts the 500-character limit on the AlertMessage column of UnreportableResults on upgrade, and
 * puts that limit back on downgrade.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118ModifiedAlertMessageToMaxLength_UnreportableResult : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.UnreportableResults", "AlertMessage", c => c.String());
        }
        
        public override void Down()
        {
            // Messages stored longer than 500 characters will not fit the restored limit.
            AlterColumn("dbo.UnreportableResults", "AlertMessage", c => c.String(maxLength: 500));
        }
    }
}
