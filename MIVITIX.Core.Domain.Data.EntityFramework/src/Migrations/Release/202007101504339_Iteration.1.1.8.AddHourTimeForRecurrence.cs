/*
 * Applies and reverts the HourTime change for standing order recurrence through SQL scripts kept
 * as project resources, so the actual statements live there.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
	using System.Data.Entity.Migrations;

    public sealed partial class Iteration118AddHourTimeForRecurrence : DbMigration
	{
		public override void Up()
		{
            Sql(MIVITIX.Core.Domain.Data.EntityFramework.Properties.Resources.ADD_HourTime_StandingOrderRecurrence);
		}
		
		public override void Down()
		{
			Sql(MIVITIX.Core.Domain.Data.EntityFramework.Properties.Resources.REMOVE_HourTime_StandingOrderRecurrence);
			
		}
	}
}
