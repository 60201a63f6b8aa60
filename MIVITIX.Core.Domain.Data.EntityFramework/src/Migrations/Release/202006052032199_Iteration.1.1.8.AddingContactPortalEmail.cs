namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddingContactPortalEmail : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddingContactPortalEmail));
        
        string IMigrationMetadata.Id
        {
            get { return "202006052032199_Iteration.1.1.8.AddingContactPortalEmail"; }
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
            RenameTable(name: "dbo.NotificationSettingDestination3", newName: "NotificationSettingDestination4");
            RenameTable(name: "dbo.NotificationSettingDestination2", newName: "NotificationSettingDestination3");
            RenameTable(name: "dbo.NotificationSettingDestination1", newName: "NotificationSettingDestination2");
            CreateTable(
                "dbo.M2MNotificationSettingDestinationContactPortal",
                c => new
                    {
                        NotificationSettingId = c.Int(nullable: false),
                        DestinationId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.NotificationSettingId, t.DestinationId })
                .ForeignKey("dbo.NotificationSettings", t => t.NotificationSettingId)
                .ForeignKey("dbo.Destinations", t => t.DestinationId)
                .Index(t => t.NotificationSettingId)
                .Index(t => t.DestinationId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MNotificationSettingDestinationContactPortal", "DestinationId", "dbo.Destinations");
            DropForeignKey("dbo.M2MNotificationSettingDestinationContactPortal", "NotificationSettingId", "dbo.NotificationSettings");
            DropIndex("dbo.M2MNotificationSettingDestinationContactPortal", new[] { "DestinationId" });
            DropIndex("dbo.M2MNotificationSettingDestinationContactPortal", new[] { "NotificationSettingId" });
            DropTable("dbo.M2MNotificationSettingDestinationContactPortal");
            RenameTable(name: "dbo.NotificationSettingDestination2", newName: "NotificationSettingDestination1");
            RenameTable(name: "dbo.NotificationSettingDestination3", newName: "NotificationSettingDestination2");
            RenameTable(name: "dbo.NotificationSettingDestination4", newName: "NotificationSettingDestination3");
        }
    }
}
