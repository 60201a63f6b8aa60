namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class Iteration118Fixed_BillingInvoice_CreateInsuranceInvoice_SP : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Fixed_BillingInvoice_CreateInsuranceInvoice_SP));
        
        string IMigrationMetadata.Id
        {
            get { return "202408011727330_Iteration.1.1.8.Fixed_BillingInvoice_CreateInsuranceInvoice_SP"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
