/*
 * Schema migration that lifts the length limit on free-text description, notes and similar columns
 * across many tables, and can put those limits back. Up restates each column as a string with no
 * maxLength, which Entity Framework 6 maps to an unbounded type such as nvarchar(max) on SQL
 * Server. Down restates the same columns with their earlier lengths, in reverse order. The
 * generated metadata in the same partial class supplies the migration Id and target model that
 * Entity Framework uses to order and apply it.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118ChangedSizeDescriptionNotes : DbMigration
    {
        /// <summary>
        /// Every call here redefines an existing column instead of adding one, so row data stays in
        /// place and only the declared size changes.
        /// </summary>
        public override void Up()
        {
            // With no maxLength given, the column has no length cap, so text of any size fits
            // after this step.
            AlterColumn("dbo.Tests", "SpecimenRequirements", c => c.String());
            AlterColumn("dbo.Tests", "Methodology", c => c.String());
            AlterColumn("dbo.Tests", "ClinicalSignificance", c => c.String());
            AlterColumn("dbo.Employees", "TerminatedReason", c => c.String());
            AlterColumn("dbo.BillTypes", "Description", c => c.String());
            AlterColumn("dbo.AditionalFees", "Description", c => c.String());
            AlterColumn("dbo.SpecimenTypes", "Description", c => c.String());
            AlterColumn("dbo.Cases", "Description", c => c.String());
            AlterColumn("dbo.Documents", "Description", c => c.String());
            AlterColumn("dbo.Locations", "Description", c => c.String());
            AlterColumn("dbo.Departments", "Description", c => c.String());
            AlterColumn("dbo.Instruments", "Description", c => c.String());
            AlterColumn("dbo.QCControls", "Description", c => c.String());
            AlterColumn("dbo.Worksheets", "Description", c => c.String());
            AlterColumn("dbo.ReferenceLaboratories", "Description", c => c.String());
            AlterColumn("dbo.Diagnosis", "Description", c => c.String());
            AlterColumn("dbo.LifeStages", "Description", c => c.String());
            AlterColumn("dbo.Rooms", "Description", c => c.String());
            AlterColumn("dbo.Units", "Description", c => c.String());
            // AlterColumn restates the whole column definition, so nullable: false is repeated to
            // keep the required columns required; only AdjustmentCodes, RemarkCodes and Comments
            // descriptions carry it.
            AlterColumn("dbo.AdjustmentCodes", "Description", c => c.String(nullable: false));
            AlterColumn("dbo.AdjustmentCodes", "Notes", c => c.String());
            AlterColumn("dbo.RemarkCodes", "Description", c => c.String(nullable: false));
            AlterColumn("dbo.RemarkCodes", "Notes", c => c.String());
            AlterColumn("dbo.LabModifiers", "Description", c => c.String());
            AlterColumn("dbo.LoincCodes", "ResultDescription", c => c.String());
            AlterColumn("dbo.TestGroups", "Description", c => c.String());
            AlterColumn("dbo.Comments", "Description", c => c.String(nullable: false));
            AlterColumn("dbo.LabelFormats", "Description", c => c.String());
            AlterColumn("dbo.LabelTestGroups", "Description", c => c.String());
            AlterColumn("dbo.PickUpDays", "Description", c => c.String());
        }
        
        /// <summary>
        /// Each column gets back the exact limit it had before Up, so running Up then Down leaves
        /// the schema as it was.
        /// </summary>
        public override void Down()
        {
            // On SQL Server, shrinking a column fails if any stored value is longer than the new
            // limit, so Down can stop partway once longer text has been saved.
            AlterColumn("dbo.PickUpDays", "Description", c => c.String(maxLength: 500));
            AlterColumn("dbo.LabelTestGroups", "Description", c => c.String(maxLength: 500));
            AlterColumn("dbo.LabelFormats", "Description", c => c.String(maxLength: 500));
            // The required flag is restated together with the old 3000 limit so rolling back does
            // not make Comments.Description nullable.
            AlterColumn("dbo.Comments", "Description", c => c.String(nullable: false, maxLength: 3000));
            AlterColumn("dbo.TestGroups", "Description", c => c.String(maxLength: 500));
            // At 50 characters this is the tightest limit restored; a 60-character result
            // description saved after Up would block this step.
            AlterColumn("dbo.LoincCodes", "ResultDescription", c => c.String(maxLength: 50));
            AlterColumn("dbo.LabModifiers", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.RemarkCodes", "Notes", c => c.String(maxLength: 1500));
            AlterColumn("dbo.RemarkCodes", "Description", c => c.String(nullable: false, maxLength: 2000));
            AlterColumn("dbo.AdjustmentCodes", "Notes", c => c.String(maxLength: 1500));
            AlterColumn("dbo.AdjustmentCodes", "Description", c => c.String(nullable: false, maxLength: 2000));
            AlterColumn("dbo.Units", "Description", c => c.String(maxLength: 500));
            AlterColumn("dbo.Rooms", "Description", c => c.String(maxLength: 250));
            AlterColumn("dbo.LifeStages", "Description", c => c.String(maxLength: 500));
            AlterColumn("dbo.Diagnosis", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ReferenceLaboratories", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Worksheets", "Description", c => c.String(maxLength: 500));
            AlterColumn("dbo.QCControls", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Instruments", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Departments", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Locations", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Documents", "Description", c => c.String(maxLength: 500));
            AlterColumn("dbo.Cases", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.SpecimenTypes", "Description", c => c.String(maxLength: 500));
            AlterColumn("dbo.AditionalFees", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BillTypes", "Description", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Employees", "TerminatedReason", c => c.String(maxLength: 250));
            AlterColumn("dbo.Tests", "ClinicalSignificance", c => c.String(maxLength: 500));
            AlterColumn("dbo.Tests", "Methodology", c => c.String(maxLength: 500));
            // This column returns to 3000, while the two Tests columns above go back to 500, so
            // the limits are restored per column rather than per table.
            AlterColumn("dbo.Tests", "SpecimenRequirements", c => c.String(maxLength: 3000));
        }
    }
}
