/*
 * Raises the length limit of a fixed set of text columns from 250 to 3000 characters and lets that
 * change be rolled back. Up widens each column, and Down narrows the same columns back to 250,
 * listed in the reverse of Up's order. Many tables are changed together with their _AUD twin so
 * both keep the same width, while some have no twin in the list. The other half of this partial
 * class implements IMigrationMetadata. Its Id places the migration in Entity Framework's migration
 * ordering, and its Target reads the stored snapshot of the model as it stands after Up.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;

    public partial class Iteration118CommentsRemoveLimits : DbMigration
    {
        /// <summary>
        /// Entity Framework runs Up when the database is moved past this migration's Id. The
        /// AlterColumn calls only record operations, and Entity Framework turns them into SQL after
        /// Up returns, so this method never touches the database directly.
        /// </summary>
        public override void Up()
        {
            // On SQL Server, a maxLength of 3000 becomes nvarchar(3000). That is below the
            // 4000-character ceiling for a sized nvarchar, so the column stays bounded instead of
            // turning into nvarchar(max). For example, a 1200-character algorithm text is too long
            // for the old 250 limit but fits now.
            AlterColumn("dbo.audCalculation", "CalculationAlgorithm", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norCalculation", "CalculationAlgorithm", c => c.String(maxLength: 3000));
            // audCalculation_AUD gets the same width as audCalculation, so a value that fits one
            // table also fits the other. norCalculation on the line above is widened too, but its
            // _AUD table is not in this list.
            AlterColumn("dbo.audCalculation_AUD", "CalculationAlgorithm", c => c.String(maxLength: 3000));
            // Exception messages and stack traces land in these columns. The new limit is still
            // finite, so a trace longer than 3000 characters still does not fit and has to be
            // shortened before it is stored.
            AlterColumn("dbo.audCalculationEntry", "FormulaCached", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audCalculationEntry", "ExceptionMessage", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audCalculationEntry", "ExceptionStackTrace", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audCalculationEntry", "FullCorrectionLastExceptionStackTrace", c => c.String(maxLength: 3000));
            // These four lines repeat the four audCalculationEntry changes above on its _AUD
            // table, so both tables keep identical widths for all four columns.
            AlterColumn("dbo.audCalculationEntry_AUD", "FormulaCached", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audCalculationEntry_AUD", "ExceptionMessage", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audCalculationEntry_AUD", "ExceptionStackTrace", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audCalculationEntry_AUD", "FullCorrectionLastExceptionStackTrace", c => c.String(maxLength: 3000));
            // audCatalog appears without an _AUD twin, so only the one table changes here.
            AlterColumn("dbo.audCatalog", "Description", c => c.String(maxLength: 3000));
            // All four free-text columns of norAirport and of norAirport_AUD move to 3000
            // together, which makes eight alterations in all.
            AlterColumn("dbo.norAirport", "CoordinateInfo", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norAirport", "TariffInfo", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norAirport", "HowToReach", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norAirport", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norAirport_AUD", "CoordinateInfo", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norAirport_AUD", "TariffInfo", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norAirport_AUD", "HowToReach", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norAirport_AUD", "Comments", c => c.String(maxLength: 3000));
            // audAudit and audAudit_AUD change together. audAuditObjectInfo on the following line
            // has no twin in the list.
            AlterColumn("dbo.audAudit", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audAudit_AUD", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audAuditObjectInfo", "ObjectInfo", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audAxis", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audAxis_AUD", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audBaggageClaimUnit", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norBaggageClaimUnit", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norBaggageClaimUnit_AUD", "Comments", c => c.String(maxLength: 3000));
            // BeltNo is widened to the same 3000 characters as the comment columns beside it. The
            // change is not limited to fields named as comments.
            AlterColumn("dbo.audBelt", "BeltNo", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audBelt", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audBelt_AUD", "BeltNo", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audBelt_AUD", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audComplexObject", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norComplexObject", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norComplexObject_AUD", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyor", "Comments", c => c.String(maxLength: 3000));
            // PhotoRACK and PhotoControllers are string columns as well and take the same 3000
            // limit on both audConveyor and audConveyor_AUD.
            AlterColumn("dbo.audConveyor", "PhotoRACK", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyor", "PhotoControllers", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyor_AUD", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyor_AUD", "PhotoRACK", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyor_AUD", "PhotoControllers", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyorUnit", "Name", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyorUnit", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyorUnit_AUD", "Name", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audConveyorUnit_AUD", "Comments", c => c.String(maxLength: 3000));
            // norCounter is altered without any norCounter_AUD. audCounterUnit, norCounterUnit and
            // norCounterUnit_AUD below share the same Comment width.
            AlterColumn("dbo.norCounter", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audCounterUnit", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norCounterUnit", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norCounterUnit_AUD", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norDCS", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norDCS_AUD", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norEDSMachine", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norEDSMachine_AUD", "Comments", c => c.String(maxLength: 3000));
            // audError485, norLaneType and audMessageAcceptance each appear once, with no _AUD
            // partner altered here.
            AlterColumn("dbo.audError485", "Error", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norLaneType", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audMessageAcceptance", "Destination", c => c.String(maxLength: 3000));
            // Both message-composition columns change on norMessageComposition and on
            // norMessageComposition_AUD, giving four alterations kept in step.
            AlterColumn("dbo.norMessageComposition", "UTCWithRaceTagData", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norMessageComposition", "UTCWithoutRaceTagData", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norMessageComposition_AUD", "UTCWithRaceTagData", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norMessageComposition_AUD", "UTCWithoutRaceTagData", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audOnlineDiagnostics", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audScanningMachine", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norScanningMachine", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norScanningMachine_AUD", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norServer", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norServer_AUD", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norServerService", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norServerService_AUD", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norSliceCluster", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norSliceCluster_AUD", "Comments", c => c.String(maxLength: 3000));
            // StorageModel is widened along with Comments on norStorage and norStorage_AUD. Both
            // columns therefore accept up to 3000 characters after Up.
            AlterColumn("dbo.norStorage", "StorageModel", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norStorage", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norStorage_AUD", "StorageModel", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norStorage_AUD", "Comments", c => c.String(maxLength: 3000));
            // Configuration Value is widened as well, not only Comments, so stored values of up to
            // 3000 characters fit in both norStorageConfig and its _AUD table.
            AlterColumn("dbo.norStorageConfig", "Value", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norStorageConfig", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norStorageConfig_AUD", "Value", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norStorageConfig_AUD", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.audSortingMachine", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norSortingMachine", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norSortingMachine_AUD", "Comments", c => c.String(maxLength: 3000));
            // norThirdPartyMessageCustom follows the same pattern: Value and Comments are widened
            // on the table and on its _AUD twin.
            AlterColumn("dbo.norThirdPartyMessageCustom", "Value", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norThirdPartyMessageCustom", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.norThirdPartyMessageCustom_AUD", "Value", c => c.String(maxLength: 3000));
            // Any column added to Up needs a matching line in Down with its old length. Without
            // it, rolling back would leave that column at 3000 while the older model expects 250.
            AlterColumn("dbo.norThirdPartyMessageCustom_AUD", "Comments", c => c.String(maxLength: 3000));
        }
        
        /// <summary>
        /// Down restores the 250-character limit for the columns Up widened. Narrowing can only
        /// work when no stored value is longer than 250 characters. For example, a 400-character
        /// Comments value written after Up must be shortened or removed before this runs.
        /// </summary>
        public override void Down()
        {
            // The list runs in the reverse of Up's order. Each statement touches a separate column
            // and none depends on another, so the mirroring only makes the two lists easy to
            // compare line by line.
            AlterColumn("dbo.norThirdPartyMessageCustom_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norThirdPartyMessageCustom_AUD", "Value", c => c.String(maxLength: 250));
            AlterColumn("dbo.norThirdPartyMessageCustom", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norThirdPartyMessageCustom", "Value", c => c.String(maxLength: 250));
            AlterColumn("dbo.norSortingMachine_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norSortingMachine", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audSortingMachine", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norStorageConfig_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norStorageConfig_AUD", "Value", c => c.String(maxLength: 250));
            AlterColumn("dbo.norStorageConfig", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norStorageConfig", "Value", c => c.String(maxLength: 250));
            AlterColumn("dbo.norStorage_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norStorage_AUD", "StorageModel", c => c.String(maxLength: 250));
            AlterColumn("dbo.norStorage", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norStorage", "StorageModel", c => c.String(maxLength: 250));
            AlterColumn("dbo.norSliceCluster_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norSliceCluster", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norServerService_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norServerService", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norServer_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norServer", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norScanningMachine_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norScanningMachine", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audScanningMachine", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audOnlineDiagnostics", "Comment", c => c.String(maxLength: 250));
            // Message-composition columns go back to 250 on both tables. Data written at up to
            // 3000 characters since Up is subject to the same length check described above.
            AlterColumn("dbo.norMessageComposition_AUD", "UTCWithoutRaceTagData", c => c.String(maxLength: 250));
            AlterColumn("dbo.norMessageComposition_AUD", "UTCWithRaceTagData", c => c.String(maxLength: 250));
            AlterColumn("dbo.norMessageComposition", "UTCWithoutRaceTagData", c => c.String(maxLength: 250));
            AlterColumn("dbo.norMessageComposition", "UTCWithRaceTagData", c => c.String(maxLength: 250));
            AlterColumn("dbo.audMessageAcceptance", "Destination", c => c.String(maxLength: 250));
            AlterColumn("dbo.norLaneType", "Description", c => c.String(maxLength: 250));
            AlterColumn("dbo.audError485", "Error", c => c.String(maxLength: 250));
            AlterColumn("dbo.norEDSMachine_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norEDSMachine", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norDCS_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norDCS", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norCounterUnit_AUD", "Comment", c => c.String(maxLength: 250));
            AlterColumn("dbo.norCounterUnit", "Comment", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCounterUnit", "Comment", c => c.String(maxLength: 250));
            AlterColumn("dbo.norCounter", "Comment", c => c.String(maxLength: 250));
            // audConveyorUnit Name returns to 250 here as well. Any name longer than that, saved
            // after Up, blocks the narrowing just as a long comment would.
            AlterColumn("dbo.audConveyorUnit_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyorUnit_AUD", "Name", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyorUnit", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyorUnit", "Name", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyor_AUD", "PhotoControllers", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyor_AUD", "PhotoRACK", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyor_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyor", "PhotoControllers", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyor", "PhotoRACK", c => c.String(maxLength: 250));
            AlterColumn("dbo.audConveyor", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norComplexObject_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norComplexObject", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audComplexObject", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audBelt_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audBelt_AUD", "BeltNo", c => c.String(maxLength: 250));
            AlterColumn("dbo.audBelt", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audBelt", "BeltNo", c => c.String(maxLength: 250));
            AlterColumn("dbo.norBaggageClaimUnit_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norBaggageClaimUnit", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audBaggageClaimUnit", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.audAxis_AUD", "Comment", c => c.String(maxLength: 250));
            AlterColumn("dbo.audAxis", "Comment", c => c.String(maxLength: 250));
            // audAuditObjectInfo had no twin in Up, so it has none here either. Keeping this list
            // equal to Up's set is what makes the rollback complete.
            AlterColumn("dbo.audAuditObjectInfo", "ObjectInfo", c => c.String(maxLength: 250));
            AlterColumn("dbo.audAudit_AUD", "Description", c => c.String(maxLength: 250));
            AlterColumn("dbo.audAudit", "Description", c => c.String(maxLength: 250));
            AlterColumn("dbo.norAirport_AUD", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norAirport_AUD", "HowToReach", c => c.String(maxLength: 250));
            AlterColumn("dbo.norAirport_AUD", "TariffInfo", c => c.String(maxLength: 250));
            AlterColumn("dbo.norAirport_AUD", "CoordinateInfo", c => c.String(maxLength: 250));
            AlterColumn("dbo.norAirport", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.norAirport", "HowToReach", c => c.String(maxLength: 250));
            AlterColumn("dbo.norAirport", "TariffInfo", c => c.String(maxLength: 250));
            AlterColumn("dbo.norAirport", "CoordinateInfo", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCatalog", "Description", c => c.String(maxLength: 250));
            // The stack-trace and exception columns return to 250. Traces saved at up to 3000
            // characters after Up exceed that limit and have to be handled before rolling back.
            AlterColumn("dbo.audCalculationEntry_AUD", "FullCorrectionLastExceptionStackTrace", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCalculationEntry_AUD", "ExceptionStackTrace", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCalculationEntry_AUD", "ExceptionMessage", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCalculationEntry_AUD", "FormulaCached", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCalculationEntry", "FullCorrectionLastExceptionStackTrace", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCalculationEntry", "ExceptionStackTrace", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCalculationEntry", "ExceptionMessage", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCalculationEntry", "FormulaCached", c => c.String(maxLength: 250));
            AlterColumn("dbo.audCalculation_AUD", "CalculationAlgorithm", c => c.String(maxLength: 250));
            AlterColumn("dbo.norCalculation", "CalculationAlgorithm", c => c.String(maxLength: 250));
            // This mirrors the first statement of Up. After it runs, the schema again matches the
            // model from before this migration, so Entity Framework can go on to apply the Down
            // methods of earlier migrations.
            AlterColumn("dbo.audCalculation", "CalculationAlgorithm", c => c.String(maxLength: 250));
        }
    }
}
