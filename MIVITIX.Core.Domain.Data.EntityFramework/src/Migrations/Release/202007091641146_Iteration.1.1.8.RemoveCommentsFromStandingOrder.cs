/*
 * Removes the ReportComment and OrderEntryAlert columns from dbo.StandingOrders; Down re-adds them
 * as string columns, without the data that Up dropped.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
	using System.Data.Entity.Migrations;
	
	public sealed partial class Iteration118RemoveCommentsFromStandingOrder : DbMigration
	{
		public override void Up()
		{
			DropColumn("dbo.StandingOrders", "ReportComment");
			DropColumn("dbo.StandingOrders", "OrderEntryAlert");
		}
		
		public override void Down()
		{
			AddColumn("dbo.StandingOrders", "OrderEntryAlert", c => c.String());
			AddColumn("dbo.StandingOrders", "ReportComment", c => c.String());
		}
	}
}
