/*
 * Sets 25 text columns of the dbo.AfterActionReviews table to a string type with no length limit.
 * The Entity Framework migrator calls Up when the database moves forward past this migration and
 * Down when it is rolled back below it. It pairs this class with the IMigrationMetadata members of
 * the same partial class, whose Id orders the migration and whose Target resource holds the model
 * snapshot after it. Up and Down touch only these columns, so any other column or table changes
 * need a separate migration.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118CommentsRemoveLimits : DbMigration {
        /// <summary>
        /// Each AlterColumn call only adds an operation to this migration's list. No SQL runs until
        /// the migrator has collected the whole list, so the columns are altered in exactly this
        /// order, from TopGoalsTarget down to OutbreakBoardExecution.
        /// </summary>
        public override void Up() {
            // c.String() is called with no maxLength and no nullable argument. The length stays
            // unset, so on SQL Server the column becomes nvarchar(max), and it is left nullable,
            // which is Entity Framework's default for strings.
            AlterColumn("dbo.AfterActionReviews", "TopGoalsTarget", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "LatestTestEvent", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "LatestTestResult", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakRiskFromTest", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ConfidenceOverTest", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "IsolationProcedures", c => c.String());
            // The three Highlight, three Area and three Action columns are altered one at a time,
            // because AlterColumn changes a single named column per call.
            AlterColumn("dbo.AfterActionReviews", "HighlightOne", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "HighlightTwo", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "HighlightThree", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "AreaOne", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "AreaTwo", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "AreaThree", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ActionOne", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ActionTwo", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ActionThree", c => c.String());
            // To lift the limit from another column, add a similar line here and the matching line
            // in Down.
            AlterColumn("dbo.AfterActionReviews", "CommentsImprovement", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakManagementVoicedConcerns", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakManagementMade", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakManagementHowExecuted", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ConflictingAssessmentsPrevented", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ConflictingAssessmentsMet", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ConflictingAssessmentsShortfalls", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakBoardChartsImpacted", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakBoardChartsControl", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakBoardExecution", c => c.String());
        }
        
        /// <summary>
        /// Down names the same 25 columns in the reverse order of Up, giving each the same
        /// definition with no length and no nullable argument. Its result is therefore the same
        /// column shape that Up produces.
        /// </summary>
        public override void Down() {
            AlterColumn("dbo.AfterActionReviews", "OutbreakBoardExecution", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakBoardChartsControl", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakBoardChartsImpacted", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ConflictingAssessmentsShortfalls", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ConflictingAssessmentsMet", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ConflictingAssessmentsPrevented", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakManagementHowExecuted", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakManagementMade", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakManagementVoicedConcerns", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "CommentsImprovement", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ActionThree", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ActionTwo", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ActionOne", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "AreaThree", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "AreaTwo", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "AreaOne", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "HighlightThree", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "HighlightTwo", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "HighlightOne", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "IsolationProcedures", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "ConfidenceOverTest", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "OutbreakRiskFromTest", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "LatestTestResult", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "LatestTestEvent", c => c.String());
            AlterColumn("dbo.AfterActionReviews", "TopGoalsTarget", c => c.String());
        }
    }
}
