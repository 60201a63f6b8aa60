namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddPaymentIdentifier : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddPaymentIdentifier));
        
        string IMigrationMetadata.Id
        {
            get { return "202004231830080_Iteration.1.1.8.AddPaymentIdentifier"; }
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
            AddColumn("dbo.BillingPayments", "InsurancePaymentIdentifier", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingPayments", "InsurancePaymentIdentifier");
        }
    }
}
