namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddUnit_Patient : DbMigration
    {
        /// <summary>
        /// Ties every patient to a care unit through a required reference.
        /// </summary>
        public override void Up()
        {
            // The column is NOT NULL with no default given, so adding it relies on how the
            // database fills existing rows.
            AddColumn("dbo.Patients", "UnitId", c => c.Int(nullable: false));
            CreateIndex("dbo.Patients", "UnitId");
            // Each UnitId must match an existing unit. A unit can't be deleted while patients
            // still point at it.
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
