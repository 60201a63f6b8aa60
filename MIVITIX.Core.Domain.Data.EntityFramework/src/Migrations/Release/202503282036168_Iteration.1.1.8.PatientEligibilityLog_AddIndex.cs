/*
 * Adds a one-column index on CreatedDate to each eligibility log table, the column the views'
 * latest-status ranking orders by; Down removes both.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118PatientEligibilityLog_AddIndex : DbMigration
    {
        public override void Up()
        {
            CreateIndex("dbo.RequisitionEligibilityLogs", "CreatedDate");
            CreateIndex("dbo.OrderEligibilityLogs", "CreatedDate");
        }
        
        public override void Down()
        {

            // Column list must match what CreateIndex used.
            DropIndex("dbo.OrderEligibilityLogs", new[] { "CreatedDate" });
            DropIndex("dbo.RequisitionEligibilityLogs", new[] { "CreatedDate" });
        }
    }
}
