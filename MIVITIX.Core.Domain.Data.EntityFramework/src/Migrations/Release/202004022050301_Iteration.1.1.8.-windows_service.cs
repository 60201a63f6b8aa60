/*
 * Creates the WindowsServices table with an identity key, text and status fields, audit dates, a
 * soft delete flag and a rowversion column. Down drops the whole table.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118WindowsService : DbMigration
    {
        public override void Up()
        {
            // IsValid and Deleted default to false in the database, and the rowversion column is a
            // timestamp, which Entity Framework can use as a concurrency token. ActualStatus is
            // stored as text of up to 64 characters, while PrefferedStatus is a required integer.
            CreateTable(
                "dbo.WindowsServices",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 256, storeType: "nvarchar"),
                        Description = c.String(maxLength: 256, storeType: "nvarchar"),
                        ActualStatus = c.String(maxLength: 64, storeType: "nvarchar"),
                        PrefferedStatus = c.Int(nullable: false),
                        IsValid = c.Boolean(nullable: false, defaultValue: false),
                        Updated = c.DateTime(),
                        Created = c.DateTime(),
                        Deleted = c.Boolean(nullable: false, defaultValue: false),
                        rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
        }
        
        public override void Down()
        {
            DropTable("dbo.WindowsServices");
        }
    }
}
