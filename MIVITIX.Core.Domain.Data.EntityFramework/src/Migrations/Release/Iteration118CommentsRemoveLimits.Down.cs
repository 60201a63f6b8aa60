/*
 * Reverts this migration's schema change. It first drops the single-column indexes on
 * dbo.Comments.Code and dbo.CommentCategories.Name, then gives each listed string column a fixed
 * maximum length again: mostly 3000, a few 250 and one 50. Entity Framework calls Down when the
 * database is migrated back to a point before this migration, and the operations run in the order
 * written. Each AlterColumn narrows a text column, so SQL Server refuses the change if any stored
 * value is longer than the new limit; such rows have to be shortened before migrating down.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118CommentsRemoveLimits : DbMigration
    {
        /// <summary>
        /// Takes no input and returns nothing; its effect is the sequence of schema operations it
        /// queues, which Entity Framework turns into SQL and executes against the target database.
        /// </summary>
        public override void Down()
        {
            // DropIndex given only a table and column list derives the index name from the
            // columns, so the index must exist under that derived name or this statement fails and
            // the rest of the method is not reached.
            DropIndex("dbo.Comments", new[] { "Code" });
            // This drop has to come before Name is narrowed further down: SQL Server will not
            // alter a column that an index still covers, so the AlterColumn on
            // CommentCategories.Name would fail while this index exists.
            DropIndex("dbo.CommentCategories", new[] { "Name" });
            // From here on each call changes only the declared length of a string column; values
            // that already fit the new limit are kept as they are.
            AlterColumn("dbo.Epidemiologies", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.PickUpDays", "Comments", c => c.String(maxLength: 3000));
            // Narrowed to 50, the tightest limit in this method; a stored category name of 51
            // characters makes this statement fail, which is why the index on this column is
            // dropped first.
            AlterColumn("dbo.CommentCategories", "Name", c => c.String(maxLength: 50));
            AlterColumn("dbo.TestCategories", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.OrderInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CancellationRules", "OrderComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CancellationRules", "RequisitionComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.PatientInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Salesmen", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CaseInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.PaymentInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.InvoiceInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.RefundInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CreditInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.AdjustmentInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Refund", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Transactions", "InvoiceComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.AlphaResultLots", "Comment", c => c.String(maxLength: 3000));
            // The QC lot and control comments return to 250, not 3000, so a 251-character comment
            // already stored in either table stops the migration at that step.
            AlterColumn("dbo.QCLots", "Comment", c => c.String(maxLength: 250));
            AlterColumn("dbo.QCControls", "Comment", c => c.String(maxLength: 250));
            AlterColumn("dbo.StandingOrderInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.RequisitionTests", "CanceledComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ReferenceLaboratories", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ClinicalRangeOpens", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ClinicalRangeNumerics", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.SpecimenTypes", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.PathologyPrefixes", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.RequisitionInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Employers", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CancellationReasons", "Comments", c => c.String(maxLength: 3000));
            // Requisitions follows the pattern also used for StandingOrders and Orders:
            // OrderEntryAlert is limited to 250 while SpecimenComments, RequisitionComments and
            // ReportComment each get 3000.
            AlterColumn("dbo.Requisitions", "OrderEntryAlert", c => c.String(maxLength: 250));
            AlterColumn("dbo.Requisitions", "SpecimenComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Requisitions", "RequisitionComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Requisitions", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.PermittedDiagnosis", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.LifeStages", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Diagnosis", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.StandingOrders", "OrderEntryAlert", c => c.String(maxLength: 250));
            AlterColumn("dbo.StandingOrders", "SpecimenComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.StandingOrders", "RequisitionComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.StandingOrders", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ClinicalRangeSpecificCuts", "InternalComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ClinicalRangeAlphaMicroes", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ClinicalRangeAlphas", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Findings", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.MicrobiologyPreliminaryResults", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Sources", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.M2MProcedureM2MOrderTest", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Medications", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Medications", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CollectionSites", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ClinicalRangeMicroes", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Payers", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BillTypes", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.PricingRules", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.OrganismGroups", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.MicrobiologyFinalResults", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CultureQuantities", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.M2MOrganismMicrobiologyFinalResult", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.M2MAntibioticM2MOrganismMicrobiologyFinalResult", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Antibiotics", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.AntibioticGroups", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Organism", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CallRules", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.M2MOrderTest", "ClinicalRangeComment", c => c.String(maxLength: 3000));
            // Column names with an underscore, such as UpdatedResultAdditionalInfo_ReportComments
            // and CriticalResultData_Comments, are the Entity Framework form for properties of a
            // complex type flattened into the owning table; they are altered like any other
            // column.
            AlterColumn("dbo.M2MOrderTest", "UpdatedResultAdditionalInfo_ReportComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.M2MOrderTest", "CriticalResultData_Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.M2MOrderTest", "CanceledComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.DocumentInternalComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CustomReports", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Physicians", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Locations", "Comment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Departments", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Contacts", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Attorneys", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Patients", "OtherComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Patients", "InvoicesComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Patients", "StatementsComment", c => c.String(maxLength: 3000));
            // Patients.OrderEntryAlert goes back to 250 while the other Patients comment columns
            // stay at 3000; a patient alert of 300 characters would block the rollback here.
            AlterColumn("dbo.Patients", "OrderEntryAlert", c => c.String(maxLength: 250));
            AlterColumn("dbo.Patients", "RequisitionsComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Employees", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.ClientBillingComments", "Text", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Clients", "OtherComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Clients", "InvoicesComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Clients", "StatementsComment", c => c.String(maxLength: 3000));
            // Clients.OrderEntryAlert is restored with a 3000 limit, not the 250 used for
            // OrderEntryAlert on Patients, Requisitions, StandingOrders, Orders and Tests; any
            // change here alters what a rollback leaves in the schema.
            AlterColumn("dbo.Clients", "OrderEntryAlert", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Clients", "RequisitionsComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Destinations", "FailedTransmissionComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Destinations", "GeneralComments", c => c.String(maxLength: 3000));
            // Orders uses the same limits as Requisitions and StandingOrders: 250 for
            // OrderEntryAlert and 3000 for each of the three comment columns.
            AlterColumn("dbo.Orders", "OrderEntryAlert", c => c.String(maxLength: 250));
            AlterColumn("dbo.Orders", "SpecimenComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Orders", "RequisitionComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Orders", "ReportComment", c => c.String(maxLength: 3000));
            AlterColumn("dbo.CptCodes", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Procedures", "Comments", c => c.String(maxLength: 3000));
            // The Tests alert is again 250, while worksheet, billing and result report comments
            // each return to 3000.
            AlterColumn("dbo.Tests", "OrderEntryAlert", c => c.String(maxLength: 250));
            AlterColumn("dbo.Tests", "WorksheetComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Tests", "BillingComments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.Tests", "ResultReportComments", c => c.String(maxLength: 3000));
            // Last column restored; ClinicalRangeTiters.ReportComment gets 3000 like the report
            // comments of the other ClinicalRange tables altered above.
            AlterColumn("dbo.ClinicalRangeTiters", "ReportComment", c => c.String(maxLength: 3000));
        }
    }
}
