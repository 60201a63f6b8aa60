/*
 * Adds a FileId text column to dbo.Instruments, nullable because no nullable flag is passed. Down
 * drops it, losing any stored values.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118InstrumentFileId : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Instruments", "FileId", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Instruments", "FileId");
        }
    }
}
