/*
 * Up removes the 500-character limit on AdditionalCopies.Body. Down restores the limit, which
 * fails if any stored Body is longer.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118RemovedAddCopyBodyLimit : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.AdditionalCopies", "Body", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.AdditionalCopies", "Body", c => c.String(maxLength: 500));
        }
    }
}
