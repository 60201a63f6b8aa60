namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118BillingChargeRenderingProvider : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118BillingChargeRenderingProvider));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202003171312008_Iteration.1.1.8.BillingChargeRenderingProvider"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            this.AddColumn("dbo.Charges", "RenderingProviderId", c => c.Int());
            this.CreateIndex("dbo.Charges", "RenderingProviderId");
            this.AddForeignKey("dbo.Charges", "RenderingProviderId", "dbo.Physicians", "Id");
        }
        
        public override void Down()
        {
            this.DropForeignKey("dbo.Charges", "RenderingProviderId", "dbo.Physicians");
            this.DropIndex("dbo.Charges", new[] { "RenderingProviderId" });
            this.DropColumn("dbo.Charges", "RenderingProviderId");
        }
    }
}
