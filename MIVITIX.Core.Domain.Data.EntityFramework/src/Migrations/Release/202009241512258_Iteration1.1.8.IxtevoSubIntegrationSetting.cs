/*
 * Moves the publisher-side report settings out of dbo.IntegrationSettings into a new one-to-one
 * table keyed by IntegrationId, adds an empty subscriber settings table on the same key, and drops
 * SchedulerId with its foreign key and index. Up creates the new tables, copies the data, then
 * drops the old columns. Down reverses the order: it re-adds the columns, copies values back, then
 * drops the new tables. In both directions the copy has to run while the source and target columns
 * both exist.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118IxtevoSubIntegrationSetting : DbMigration
    {
        public override void Up()
        {
            // SQL Server will not drop a column while a constraint or index still refers to it, so
            // the foreign key and index on SchedulerId are removed here, long before that column
            // is dropped at the end of Up.
            DropForeignKey("dbo.IntegrationSettings", "SchedulerId", "dbo.Schedules");
            DropIndex("dbo.IntegrationSettings", new[] { "SchedulerId" });
            // Its primary key is also a foreign key to IntegrationSettings, so each integration
            // can have at most one subscriber row. No data is copied into it, so it starts empty.
            CreateTable(
                "dbo.IxtevoSubscriberIntegrationSetting",
                c => new
                    {
                        IntegrationId = c.Int(nullable: false),
                        UseLegacyMllpClient = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.IntegrationId)
                .ForeignKey("dbo.IntegrationSettings", t => t.IntegrationId)
                .Index(t => t.IntegrationId);
            
            // Its columns match the report settings later dropped from IntegrationSettings, except
            // that the booleans here are non-nullable.
            CreateTable(
                "dbo.IxtevoPublisherIntegrationSetting",
                c => new
                    {
                        IntegrationId = c.Int(nullable: false),
                        GenerateReportForEHR = c.Boolean(nullable: false),
                        IsProductionProcessingMode = c.Boolean(nullable: false),
                        IncludePendingResults = c.Boolean(nullable: false),
                        UseOnlyFinalResults = c.Boolean(nullable: false),
                        IncludeStandardResults = c.Boolean(nullable: false),
                        IncludeMicrobiologyResults = c.Boolean(nullable: false),
                        IncludeToxicologyResults = c.Boolean(nullable: false),
                        ReportFormat = c.String(),
                        ReportExport = c.String(),
                        ReportEncoding = c.String(),
                    })
                .PrimaryKey(t => t.IntegrationId)
                .ForeignKey("dbo.IntegrationSettings", t => t.IntegrationId)
                .Index(t => t.IntegrationId);

            // Copies every IntegrationSettings row into the new table. ISNULL turns a NULL flag
            // into 0, because the target boolean columns reject NULL. For example, a row with
            // IncludePendingResults NULL arrives with false. The string columns keep their NULLs.
            Sql(@"INSERT INTO dbo.IxtevoPublisherIntegrationSetting (IntegrationId, GenerateReportForEHR, IsProductionProcessingMode, IncludePendingResults, UseOnlyFinalResults,
                IncludeStandardResults, IncludeMicrobiologyResults, IncludeToxicologyResults, ReportFormat, ReportExport, ReportEncoding)
                SELECT IntegrationId, ISNULL(GenerateReportForEHR, 0), ISNULL(IsProductionProcessingMode, 0), ISNULL(IncludePendingResults, 0), ISNULL(UseOnlyFinalResults, 0),
                ISNULL(IncludeStandardResults, 0), ISNULL(IncludeMicrobiologyResults, 0), ISNULL(IncludeToxicologyResults, 0), ReportFormat, ReportExport, ReportEncoding
                FROM dbo.IntegrationSettings");
            
            DropColumn("dbo.IntegrationSettings", "GenerateReportForEHR");
            DropColumn("dbo.IntegrationSettings", "IsProductionProcessingMode");
            DropColumn("dbo.IntegrationSettings", "IncludePendingResults");
            DropColumn("dbo.IntegrationSettings", "UseOnlyFinalResults");
            DropColumn("dbo.IntegrationSettings", "IncludeStandardResults");
            DropColumn("dbo.IntegrationSettings", "IncludeMicrobiologyResults");
            DropColumn("dbo.IntegrationSettings", "IncludeToxicologyResults");
            DropColumn("dbo.IntegrationSettings", "ReportFormat");
            DropColumn("dbo.IntegrationSettings", "ReportExport");
            DropColumn("dbo.IntegrationSettings", "ReportEncoding");
            // SchedulerId is not copied anywhere before it is dropped, so Down restores the column
            // without its former values.
            DropColumn("dbo.IntegrationSettings", "SchedulerId");
        }
        
        public override void Down()
        {
            // The columns come back nullable, as they were before Up.
            AddColumn("dbo.IntegrationSettings", "SchedulerId", c => c.Int());
            AddColumn("dbo.IntegrationSettings", "ReportEncoding", c => c.String());
            AddColumn("dbo.IntegrationSettings", "ReportExport", c => c.String());
            AddColumn("dbo.IntegrationSettings", "ReportFormat", c => c.String());
            AddColumn("dbo.IntegrationSettings", "IncludeToxicologyResults", c => c.Boolean());
            AddColumn("dbo.IntegrationSettings", "IncludeMicrobiologyResults", c => c.Boolean());
            AddColumn("dbo.IntegrationSettings", "IncludeStandardResults", c => c.Boolean());
            AddColumn("dbo.IntegrationSettings", "UseOnlyFinalResults", c => c.Boolean());
            AddColumn("dbo.IntegrationSettings", "IncludePendingResults", c => c.Boolean());
            AddColumn("dbo.IntegrationSettings", "IsProductionProcessingMode", c => c.Boolean());
            AddColumn("dbo.IntegrationSettings", "GenerateReportForEHR", c => c.Boolean());
            // Only integrations that have a publisher row get values back. Any other row keeps
            // NULL in every restored column.
            Sql(@"UPDATE s SET GenerateReportForEHR = p.GenerateReportForEHR, IsProductionProcessingMode = p.IsProductionProcessingMode, IncludePendingResults = p.IncludePendingResults,
                UseOnlyFinalResults = p.UseOnlyFinalResults, IncludeStandardResults = p.IncludeStandardResults, IncludeMicrobiologyResults = p.IncludeMicrobiologyResults,
                IncludeToxicologyResults = p.IncludeToxicologyResults, ReportFormat = p.ReportFormat, ReportExport = p.ReportExport, ReportEncoding = p.ReportEncoding
                FROM dbo.IntegrationSettings s INNER JOIN dbo.IxtevoPublisherIntegrationSetting p ON p.IntegrationId = s.IntegrationId");
            // The copy above has to run before these tables are dropped. Rows in the subscriber
            // table are discarded without being copied.
            DropForeignKey("dbo.IxtevoPublisherIntegrationSetting", "IntegrationId", "dbo.IntegrationSettings");
            DropForeignKey("dbo.IxtevoSubscriberIntegrationSetting", "IntegrationId", "dbo.IntegrationSettings");
            DropIndex("dbo.IxtevoPublisherIntegrationSetting", new[] { "IntegrationId" });
            DropIndex("dbo.IxtevoSubscriberIntegrationSetting", new[] { "IntegrationId" });
            DropTable("dbo.IxtevoPublisherIntegrationSetting");
            DropTable("dbo.IxtevoSubscriberIntegrationSetting");
            // The index and foreign key are added only after the column exists again, and they
            // point back at dbo.Schedules.Id.
            CreateIndex("dbo.IntegrationSettings", "SchedulerId");
            AddForeignKey("dbo.IntegrationSettings", "SchedulerId", "dbo.Schedules", "Id");
        }
    }
}
