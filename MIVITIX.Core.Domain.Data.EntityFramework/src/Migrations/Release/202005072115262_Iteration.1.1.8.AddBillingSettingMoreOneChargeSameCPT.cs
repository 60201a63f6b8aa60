namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddBillingSettingMoreOneChargeSameCPT : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.BillingSettings", "MoreThanOneChargeSameCPTCode", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingSettings", "MoreThanOneChargeSameCPTCode");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202005072115262_Iteration.1.1.8.AddBillingSettingMoreOneChargeSameCPT"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddBillingSettingMoreOneChargeSameCPT));
    }
}
