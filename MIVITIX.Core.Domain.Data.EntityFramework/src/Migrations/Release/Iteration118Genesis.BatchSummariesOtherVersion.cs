namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.BatchSummaries",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        VendorCode = c.String(nullable: false, maxLength: 25),
                        BrandCode = c.String(nullable: false, maxLength: 50),
                        LabCode = c.String(nullable: false, maxLength: 100),
                        CollectionTable = c.String(maxLength: 50),
                        CollectionColumn = c.String(maxLength: 100),
                        WorkflowTable = c.String(nullable: false, maxLength: 21),
                        WorkflowColumn = c.String(maxLength: 21),
                        TestsTable = c.String(maxLength: 50),
                        DbRowCount = c.Int(nullable: false),
                        ExportRowCount = c.Int(nullable: false),
                        DuplicatePrimaryKeyTable = c.String(maxLength: 9),
                        DuplicatePrimaryKeyColumn = c.String(maxLength: 15),
                        LisResultRowVersion = c.String(maxLength: 255),
                        DistinctBarcodes = c.String(maxLength: 40),
                        LisTestRowVersion = c.Boolean(nullable: false),
                        IncorrectRowVersion = c.Single(nullable: false),
                        SkipDateRangeCheck = c.Boolean(nullable: false),
                        Error = c.String(maxLength: 3000),
                        MappingError = c.String(maxLength: 3000),
                        ImportError = c.String(maxLength: 3000),
                        ExportError = c.String(maxLength: 3000),
                        ValidationError = c.String(maxLength: 3000),
                        LisResultRowVersionLatest = c.Boolean(nullable: false),
                        LisResultRowVersionBinary = c.Boolean(nullable: false),
                        LisResultRowVersionLegit = c.Boolean(nullable: false),
                        LisResultBypassedLimits = c.Boolean(nullable: false),
                        LisResultHasCritical = c.Boolean(nullable: false),
                        LisResultReleasedCritically = c.Boolean(nullable: false),
                        LisResultBypassRuleApplied = c.Boolean(nullable: false),
                        LisResultBypassRuleOverriden = c.Boolean(nullable: false),
                        LisResultIsValidated = c.Boolean(nullable: false),
                        LisResultIsReleasedForSwitch = c.Boolean(nullable: false),
                        LisResultWasEvaluated = c.Boolean(nullable: false),
                        Mapped = c.Boolean(nullable: false),
                        LisResultRetestPending = c.Int(nullable: false),
                        LisResultRetestTriggered = c.Int(nullable: false),
                        LisResultRetestFunctionAssigned = c.Boolean(nullable: false),
                        LisResultProductionArea = c.Int(nullable: false),
                        LisResultResultCreator = c.String(maxLength: 4),
                        LisResultAcceptanceOperator = c.Int(),
                        LisResultQCResult = c.Int(),
                        LisResultValidationOperator = c.Int(),
                        LisResultReleaseOperator = c.Int(),
                        LisResultReleaseFunction = c.String(maxLength: 4),
                        LisResultReleaseArea = c.Int(),
                        LisResultReleaseCreator = c.Int(),
                        MondayStart = c.Time(nullable: false, precision: 7),
                        MondayEnd = c.Time(nullable: false, precision: 7),
                        MondayEnabled = c.Boolean(nullable: false),
                        TuesdayStart = c.Time(nullable: false, precision: 7),
                        TuesdayEnd = c.Time(nullable: false, precision: 7),
                        TuesdayEnabled = c.Boolean(nullable: false),
                        WednesdayStart = c.Time(nullable: false, precision: 7),
                        WednesdayEnd = c.Time(nullable: false, precision: 7),
                        WednesdayEnabled = c.Boolean(nullable: false),
                        ThursdayStart = c.Time(nullable: false, precision: 7),
                        ThursdayEnd = c.Time(nullable: false, precision: 7),
                        ThursdayEnabled = c.Boolean(nullable: false),
                        FridayStart = c.Time(nullable: false, precision: 7),
                        FridayEnd = c.Time(nullable: false, precision: 7),
                        FridayEnabled = c.Boolean(nullable: false),
                        SaturdayStart = c.Time(nullable: false, precision: 7),
                        SaturdayEnd = c.Time(nullable: false, precision: 7),
                        SaturdayEnabled = c.Boolean(nullable: false),
                        SundayStart = c.Time(nullable: false, precision: 7),
                        SundayEnd = c.Time(nullable: false, precision: 7),
                        SundayEnabled = c.Boolean(nullable: false),
                        ScheduleEnabled = c.Boolean(nullable: false),
                        MaxLastUpdated = c.DateTime(),
                        MaxUnlocked = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            AddColumn("dbo.Profiles", "GoLiveDate", c => c.DateTime());
            AlterColumn("dbo.Orders", "CentreCode", c => c.String(nullable: false, maxLength: 15));
            AlterColumn("dbo.Orders", "RowVersion", c => c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"));
            DropColumn("dbo.Profiles", "ExportEPAS");
            DropColumn("dbo.Profiles", "ImportEPAS");
            DropColumn("dbo.Profiles", "BatchMigrationType");
        }
    }
}
