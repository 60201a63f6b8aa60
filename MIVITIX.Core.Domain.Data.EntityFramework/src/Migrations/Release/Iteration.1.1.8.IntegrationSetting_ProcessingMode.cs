namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118IntegrationSetting_ProcessingMode : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118IntegrationSetting_ProcessingMode));

        public override void Up()
        {
            AddColumn("dbo.IntegrationSettings", "IsProductionProcessingMode", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("dbo.IntegrationSettings", "IsProductionProcessingMode");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202009221915379_Iteration.1.1.8.IntegrationSetting_ProcessingMode"; }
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
