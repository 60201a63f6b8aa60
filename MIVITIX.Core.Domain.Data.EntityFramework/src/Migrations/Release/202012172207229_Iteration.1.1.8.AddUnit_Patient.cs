namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddUnit_Patient : DbMigration
    {
        /// <summary>
        /// Ties patients to a care unit through an optional reference.
        /// </summary>
        public override void Up()
        {
            // The column is nullable, as Patient.UnitId is, so existing rows get no unit.
            AddColumn("dbo.Patients", "UnitId", c => c.Int());
            CreateIndex("dbo.Patients", "UnitId");
            // Each UnitId that is set must match an existing unit. A unit can't be deleted while
            // patients still point at it.
            AddForeignKey("dbo.Patients", "UnitId", "dbo.Units", "Id");
        }
        
        /// <summary>
        /// Removes the unit link. The foreign key goes first and the index next, because the column
        /// can't be dropped while either still depends on it.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.Patients", "UnitId", "dbo.Units");
            DropIndex("dbo.Patients", new[] { "UnitId" });
            DropColumn("dbo.Patients", "UnitId");
        }
    }
}
