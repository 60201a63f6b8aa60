/*
 * Migration that creates the WebPortalAnnouncements table in Up and drops it again in Down, so the
 * two methods must stay exact inverses.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118CreateTable_WebPortalAnnouncement : DbMigration
    {
        public override void Up()
        {
            // Id is an identity key and RowVersion a rowversion timestamp. The text and audit
            // columns are required, while PublishedBy, PublishedOn and ArchivedOn stay nullable,
            // so a new row needs none of those three.
            CreateTable(
                "dbo.WebPortalAnnouncements",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Title = c.String(nullable: false),
                        Message = c.String(nullable: false),
                        CreatedBy = c.String(nullable: false, maxLength: 256),
                        CreatedOn = c.DateTime(nullable: false),
                        ModifiedBy = c.String(nullable: false, maxLength: 256),
                        ModifiedOn = c.DateTime(nullable: false),
                        Active = c.Boolean(nullable: false),
                        RequireAcknowledgement = c.Boolean(nullable: false),
                        PublishedBy = c.String(),
                        PublishedOn = c.DateTime(),
                        ArchivedOn = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
        }
        
        public override void Down()
        {
            // Dropping the table also discards every row it holds.
            DropTable("dbo.WebPortalAnnouncements");
        }
    }
}
