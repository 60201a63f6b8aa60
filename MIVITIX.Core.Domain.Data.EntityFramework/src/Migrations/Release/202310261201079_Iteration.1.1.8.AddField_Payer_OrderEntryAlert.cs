namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddField_Payer_OrderEntryAlert : DbMigration, IMigrationMetadata
    {
        string IMigrationMetadata.Id
        {
            get { return "202310261201079_Iteration.1.1.8.AddField_Payer_OrderEntryAlert"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118AddField_Payer_OrderEntryAlert));
        
        public override void Up()
        {
            AddColumn("dbo.BillingPayers", "OrderEntryAlert", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingPayers", "OrderEntryAlert");
        }
    }
}
