/*
 * Gives each charge an optional link to another row of the same table through a self-referencing
 * foreign key on ParentChargeId.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddParentChargeRelation : DbMigration
    {
        public override void Up()
        {
            // The column is a nullable int, so existing charges get NULL and no charge is required
            // to have a parent.
            AddColumn("dbo.Charges", "ParentChargeId", c => c.Int());
            CreateIndex("dbo.Charges", "ParentChargeId");
            // References dbo.Charges.Id with no cascade, so a charge cannot be deleted while a
            // child charge still points at it.
            AddForeignKey("dbo.Charges", "ParentChargeId", "dbo.Charges", "Id");
        }
        
        public override void Down()
        {
            // Steps run in reverse order because the constraint and the index depend on the
            // column, which can be dropped only after both are gone.
            DropForeignKey("dbo.Charges", "ParentChargeId", "dbo.Charges");
            DropIndex("dbo.Charges", new[] { "ParentChargeId" });
            DropColumn("dbo.Charges", "ParentChargeId");
        }
    }
}
