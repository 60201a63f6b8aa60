/*
 * Adds a non-nullable boolean IncludeLabResultsDocuments column to AdditionalCopies, ReportRules
 * and TransmissionItems, and Down drops the same three columns.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_IncludeLabResultsDocuments_Transmissions : DbMigration
    {
        public override void Up()
        {
            // The default of false fills rows that already exist, which SQL Server requires before
            // a NOT NULL column can be added to a table holding data.
            AddColumn("dbo.AdditionalCopies", "IncludeLabResultsDocuments", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.ReportRules", "IncludeLabResultsDocuments", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.TransmissionItems", "IncludeLabResultsDocuments", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.TransmissionItems", "IncludeLabResultsDocuments");
            DropColumn("dbo.ReportRules", "IncludeLabResultsDocuments");
            DropColumn("dbo.AdditionalCopies", "IncludeLabResultsDocuments");
        }
    }
}
