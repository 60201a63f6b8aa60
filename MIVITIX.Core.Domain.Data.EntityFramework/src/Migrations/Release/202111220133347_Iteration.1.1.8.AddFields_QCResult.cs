namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddFields_QCResult : DbMigration
    {
        /// <summary>
        /// Adds a required expected result and an optional measuring unit to each quality-control
        /// result, with an indexed foreign key to the unit.
        /// </summary>
        public override void Up()
        {
            AddColumn("dbo.QCResults", "ExpectedResult", c => c.String(nullable: false, maxLength: 200));
            AddColumn("dbo.QCResults", "MeasuringUnitId", c => c.Int());
            CreateIndex("dbo.QCResults", "MeasuringUnitId");
            AddForeignKey("dbo.QCResults", "MeasuringUnitId", "dbo.MeasuringUnits", "Id");
        }
        
        /// <summary>
        /// Undoes Up in reverse order: the foreign key and the index must go before the column they
        /// use.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.QCResults", "MeasuringUnitId", "dbo.MeasuringUnits");
            DropIndex("dbo.QCResults", new[] { "MeasuringUnitId" });
            DropColumn("dbo.QCResults", "MeasuringUnitId");
            DropColumn("dbo.QCResults", "ExpectedResult");
        }
    }
}
