/*
 * Adds an optional RenderingProviderLabId to Charges, indexed and keyed to
 * ReferenceLaboratories.Id. Down removes the key, index and column in reverse order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_RenderingProviderLab_Charges : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing Charges rows get NULL and need no default.
            AddColumn("dbo.Charges", "RenderingProviderLabId", c => c.Int());
            CreateIndex("dbo.Charges", "RenderingProviderLabId");
            AddForeignKey("dbo.Charges", "RenderingProviderLabId", "dbo.ReferenceLaboratories", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Charges", "RenderingProviderLabId", "dbo.ReferenceLaboratories");
            DropIndex("dbo.Charges", new[] { "RenderingProviderLabId" });
            DropColumn("dbo.Charges", "RenderingProviderLabId");
        }
    }
}
