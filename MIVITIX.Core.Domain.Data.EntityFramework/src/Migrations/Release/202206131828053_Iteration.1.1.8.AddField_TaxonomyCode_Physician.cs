/*
 * Adds an optional TaxonomyCode text column of at most 50 characters to dbo.Physicians; Down drops
 * it, discarding any stored values.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_TaxonomyCode_Physician : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Physicians", "TaxonomyCode", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Physicians", "TaxonomyCode");
        }
    }
}
