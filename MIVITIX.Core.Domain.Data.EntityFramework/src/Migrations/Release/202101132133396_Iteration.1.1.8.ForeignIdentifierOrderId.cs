namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ForeignIdentifierOrderId : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118ForeignIdentifierOrderId));
        
        string IMigrationMetadata.Id
        {
            get { return "202101132133396_Iteration.1.1.8.ForeignIdentifierOrderId"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.ForeignRequisitionIdentifiers", "OrderId", c => c.Int());
            AlterColumn("dbo.ForeignRequisitionIdentifiers", "RequisitionId", c => c.Int());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.ForeignRequisitionIdentifiers", "RequisitionId", c => c.Int(nullable: false));
            DropColumn("dbo.ForeignRequisitionIdentifiers", "OrderId");
        }
    }
}
