/*
 * Adds the same seven columns to two eligibility log tables: an insurance id, gender and date of
 * birth for the insured, and a first name, last name, date of birth and gender for the patient.
 * Entity Framework runs Up when migrating forward past this migration and Down when rolling back.
 * The two must stay mirror images so a rollback returns the schema to its prior shape.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118PatientEligibilityLogNewFields : DbMigration
    {
        /// <summary>
        /// No nullable argument is given, so Entity Framework creates every column as nullable.
        /// Existing rows get NULL in the new columns, so no default value is needed.
        /// </summary>
        public override void Up()
        {
            AddColumn("dbo.RequisitionEligibilityLogs", "InsuredInsuranceId", c => c.String());
            AddColumn("dbo.RequisitionEligibilityLogs", "InsuredGender", c => c.String());
            AddColumn("dbo.RequisitionEligibilityLogs", "InsuredDateOfBirth", c => c.DateTime());
            AddColumn("dbo.RequisitionEligibilityLogs", "PatientFirstName", c => c.String());
            AddColumn("dbo.RequisitionEligibilityLogs", "PatientLastName", c => c.String());
            AddColumn("dbo.RequisitionEligibilityLogs", "PatientDateOfBirth", c => c.DateTime());
            AddColumn("dbo.RequisitionEligibilityLogs", "PatientGender", c => c.String());
            // The OrderEligibilityLogs block repeats the RequisitionEligibilityLogs columns, with
            // the same names and the same types.
            AddColumn("dbo.OrderEligibilityLogs", "InsuredInsuranceId", c => c.String());
            AddColumn("dbo.OrderEligibilityLogs", "InsuredGender", c => c.String());
            AddColumn("dbo.OrderEligibilityLogs", "InsuredDateOfBirth", c => c.DateTime());
            AddColumn("dbo.OrderEligibilityLogs", "PatientFirstName", c => c.String());
            AddColumn("dbo.OrderEligibilityLogs", "PatientLastName", c => c.String());
            AddColumn("dbo.OrderEligibilityLogs", "PatientDateOfBirth", c => c.DateTime());
            AddColumn("dbo.OrderEligibilityLogs", "PatientGender", c => c.String());
        }
        
        /// <summary>
        /// Columns are dropped in the reverse order of the adds. Any values stored in these columns
        /// are lost on rollback.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.OrderEligibilityLogs", "PatientGender");
            DropColumn("dbo.OrderEligibilityLogs", "PatientDateOfBirth");
            DropColumn("dbo.OrderEligibilityLogs", "PatientLastName");
            DropColumn("dbo.OrderEligibilityLogs", "PatientFirstName");
            DropColumn("dbo.OrderEligibilityLogs", "InsuredDateOfBirth");
            DropColumn("dbo.OrderEligibilityLogs", "InsuredGender");
            DropColumn("dbo.OrderEligibilityLogs", "InsuredInsuranceId");
            DropColumn("dbo.RequisitionEligibilityLogs", "PatientGender");
            DropColumn("dbo.RequisitionEligibilityLogs", "PatientDateOfBirth");
            DropColumn("dbo.RequisitionEligibilityLogs", "PatientLastName");
            DropColumn("dbo.RequisitionEligibilityLogs", "PatientFirstName");
            DropColumn("dbo.RequisitionEligibilityLogs", "InsuredDateOfBirth");
            DropColumn("dbo.RequisitionEligibilityLogs", "InsuredGender");
            DropColumn("dbo.RequisitionEligibilityLogs", "InsuredInsuranceId");
        }
    }
}
