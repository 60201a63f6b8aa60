/*
 * Migration adding a nullable AccidentStateId foreign key to States on both Orders and
 * Requisitions, with Down undoing the steps in reverse order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_accidentState_Orders : DbMigration
    {
        public override void Up()
        {
            // The columns are nullable, so existing rows take null and pass the new foreign key
            // check.
            AddColumn("dbo.Orders", "AccidentStateId", c => c.Int());
            AddColumn("dbo.Requisitions", "AccidentStateId", c => c.Int());
            CreateIndex("dbo.Orders", "AccidentStateId");
            CreateIndex("dbo.Requisitions", "AccidentStateId");
            AddForeignKey("dbo.Orders", "AccidentStateId", "dbo.States", "Id");
            AddForeignKey("dbo.Requisitions", "AccidentStateId", "dbo.States", "Id");
        }
        
        public override void Down()
        {
            // Constraints are dropped first, then indexes, then columns, because a column cannot
            // be dropped while something still references it.
            DropForeignKey("dbo.Requisitions", "AccidentStateId", "dbo.States");
            DropForeignKey("dbo.Orders", "AccidentStateId", "dbo.States");
            DropIndex("dbo.Requisitions", new[] { "AccidentStateId" });
            DropIndex("dbo.Orders", new[] { "AccidentStateId" });
            DropColumn("dbo.Requisitions", "AccidentStateId");
            DropColumn("dbo.Orders", "AccidentStateId");
        }
    }
}
