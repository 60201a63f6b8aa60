/*
 * Adds a string Comment column to dbo.NumericResultLots on upgrade; downgrade drops it, discarding
 * any values stored there.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
	using System.Data.Entity.Migrations;
	
	public sealed partial class Iteration118NumericRangeLot_Comment : DbMigration
	{
		public override void Up()
		{
			AddColumn("dbo.NumericResultLots", "Comment", c => c.String());
		}
		
		public override void Down()
		{
			DropColumn("dbo.NumericResultLots", "Comment");
		}
	}
}
