/*
 * Adds a required integer SendInAdvance column to the ReportRules table on upgrade, and drops that
 * column again when the migration is rolled back.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118ReportRule_SendInAdvance : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ReportRules", "SendInAdvance", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ReportRules", "SendInAdvance");
        }
    }
}
