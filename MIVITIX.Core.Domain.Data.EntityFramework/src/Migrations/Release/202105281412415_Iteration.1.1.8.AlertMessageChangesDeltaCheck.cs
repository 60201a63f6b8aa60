namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AlertMessageChangesDeltaCheck : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AlertMessageChangesDeltaCheck));
        
        string IMigrationMetadata.Id
        {
            get { return "202105281412415_Iteration.1.1.8.AlertMessageChangesDeltaCheck"; }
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
            AddColumn("dbo.DeltaChecks", "AlertMessagePlainText", c => c.String());
            AlterColumn("dbo.DeltaChecks", "AlertMessage", c => c.String());
        }

        public override void Down()
        {
            AlterColumn("dbo.DeltaChecks", "AlertMessage", c => c.String(maxLength: 500));
            DropColumn("dbo.DeltaChecks", "AlertMessagePlainText");
        }
    }
}
