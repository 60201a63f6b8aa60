namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AdditionalCopy_LastNotificationDate : System.Data.Entity.Migrations.DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.AdditionalCopies", "LastNotificationTime", c => c.DateTime());
        }
        
        public override void Down()
        {
            DropColumn("dbo.AdditionalCopies", "LastNotificationTime");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201906071234179_Iteration.1.1.8.AdditionalCopy_LastNotificationDate"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118AdditionalCopy_LastNotificationDate));
    }
}
