/*
 * Adds a nullable text AreaCode column to EmailToFaxSettings, leaving existing rows with NULL;
 * Down drops the column together with its values.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddAreaCodeToEmailToFaxSetting : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.EmailToFaxSettings", "AreaCode", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.EmailToFaxSettings", "AreaCode");
        }
    }
}
