namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118GoogleDriveKey : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118GoogleDriveKey));
        
        string IMigrationMetadata.Id
        {
            get { return "201905222033269_Iteration.1.1.8.GoogleDriveKey"; }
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
            AddColumn("dbo.DocumentSettings", "GoogleDriveKey", c => c.Binary());
        }
        
        public override void Down()
        {
            DropColumn("dbo.DocumentSettings", "GoogleDriveKey");
        }
    }
}
