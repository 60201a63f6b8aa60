namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118InvoiceInsuranceEDIStatus : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.BillingInvoicesInsuarance", "EDIStatus", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingInvoicesInsuarance", "EDIStatus");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202004091316125_Iteration.1.1.8.InvoiceInsuranceEDIStatus"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        #region Resources
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118InvoiceInsuranceEDIStatus));
        #endregion
    }
}
