/*
 * Up creates the two settings tables before adding the linking columns, so the foreign keys have
 * tables to reference. Down undoes the same steps in the opposite order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddNewTransmissionSettingFields : DbMigration
    {
        /// <summary>
        /// Adds the two fax service settings tables and an optional link from each transmission
        /// setting row to one row in each of them.
        /// </summary>
        public override void Up()
        {
            // RowVersion is a store-generated rowversion column marked as a timestamp, so EF
            // treats it as a concurrency token for rows of this table.
            CreateTable(
                "dbo.EmailToFaxSettings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ApiKey = c.String(),
                        ApiBaseUrl = c.String(),
                        SenderEmailAddress = c.String(),
                        TokenSecurity = c.Boolean(nullable: false),
                        TokenExpiration = c.DateTime(),
                        TokenCreation = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Uses the same Id and RowVersion layout as the table above; the date and token
            // columns are nullable, so a row can be stored with none of them set.
            CreateTable(
                "dbo.FaxPlusSettings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AccessToken = c.String(),
                        RefreshToken = c.String(),
                        UserEmail = c.String(),
                        Registered = c.Boolean(nullable: false),
                        CreationDate = c.DateTime(),
                        UpdateDate = c.DateTime(),
                        LastLogin = c.DateTime(),
                        TokenExpiration = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Both columns are nullable, as the model maps them (optional references), so existing
            // rows get NULL and the foreign keys added below need no matching row yet.
            AddColumn("dbo.TransmissionSettings", "FaxPlusSettingId", c => c.Int());
            AddColumn("dbo.TransmissionSettings", "EmailToFaxSettingId", c => c.Int());
            // Each new foreign key column gets its own index, which speeds joins and lookups from
            // TransmissionSettings to the settings rows.
            CreateIndex("dbo.TransmissionSettings", "FaxPlusSettingId");
            CreateIndex("dbo.TransmissionSettings", "EmailToFaxSettingId");
            // No cascade delete is requested, so deleting a settings row that is still referenced
            // by a transmission setting is rejected by the database.
            AddForeignKey("dbo.TransmissionSettings", "EmailToFaxSettingId", "dbo.EmailToFaxSettings", "Id");
            AddForeignKey("dbo.TransmissionSettings", "FaxPlusSettingId", "dbo.FaxPlusSettings", "Id");
        }
        
        /// <summary>
        /// Foreign keys are dropped first because the columns and tables they tie together cannot
        /// be removed while a constraint uses them. Then each index goes before its column, and the
        /// tables go last. Any data in the dropped columns and tables is lost.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.TransmissionSettings", "FaxPlusSettingId", "dbo.FaxPlusSettings");
            DropForeignKey("dbo.TransmissionSettings", "EmailToFaxSettingId", "dbo.EmailToFaxSettings");
            DropIndex("dbo.TransmissionSettings", new[] { "EmailToFaxSettingId" });
            DropIndex("dbo.TransmissionSettings", new[] { "FaxPlusSettingId" });
            DropColumn("dbo.TransmissionSettings", "EmailToFaxSettingId");
            DropColumn("dbo.TransmissionSettings", "FaxPlusSettingId");
            DropTable("dbo.FaxPlusSettings");
            DropTable("dbo.EmailToFaxSettings");
        }
    }
}
