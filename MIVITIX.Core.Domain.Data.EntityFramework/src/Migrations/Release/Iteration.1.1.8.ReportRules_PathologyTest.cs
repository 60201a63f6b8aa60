namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ReportRules_PathologyTest : System.Data.Entity.Migrations.DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.ReportRules", "IncludePathologyTests", c => c.Boolean());
            AddColumn("dbo.TransmissionItems", "IncludePathologyTests", c => c.Boolean());
            AddColumn("dbo.TransmissionOrderItems", "IncludePathologyTests", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransmissionOrderItems", "IncludePathologyTests");
            DropColumn("dbo.TransmissionItems", "IncludePathologyTests");
            DropColumn("dbo.ReportRules", "IncludePathologyTests");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201906171354304_Iteration.1.1.8.ReportRules_PathologyTest"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118ReportRules_PathologyTest));
    }
}
