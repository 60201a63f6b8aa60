/*
 * Migration that adds a required integer ResultType column to ClinicalRangeNumerics; Down drops it
 * again, losing any values stored in it.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddedResultType_ClinicalRangeNumeric : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.ClinicalRangeNumerics", "ResultType", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.ClinicalRangeNumerics", "ResultType");
        }
    }
}
