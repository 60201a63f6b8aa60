namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118CommentsRemoveLimits : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AlterColumn("dbo.ClinicalRangeTiters", "ReportComment", c => c.String());
            AlterColumn("dbo.Tests", "ResultReportComments", c => c.String());
            AlterColumn("dbo.Tests", "BillingComments", c => c.String());
            AlterColumn("dbo.Tests", "WorksheetComments", c => c.String());
            AlterColumn("dbo.Tests", "OrderEntryAlert", c => c.String());
            AlterColumn("dbo.Procedures", "Comments", c => c.String());
            AlterColumn("dbo.CptCodes", "Comments", c => c.String());
            AlterColumn("dbo.Orders", "ReportComment", c => c.String());
            AlterColumn("dbo.Orders", "RequisitionComments", c => c.String());
            AlterColumn("dbo.Orders", "SpecimenComments", c => c.String());
            AlterColumn("dbo.Orders", "OrderEntryAlert", c => c.String());
            AlterColumn("dbo.Destinations", "GeneralComments", c => c.String());
            AlterColumn("dbo.Destinations", "FailedTransmissionComments", c => c.String());
            AlterColumn("dbo.Clients", "RequisitionsComment", c => c.String());
            AlterColumn("dbo.Clients", "OrderEntryAlert", c => c.String());
            AlterColumn("dbo.Clients", "StatementsComment", c => c.String());
            AlterColumn("dbo.Clients", "InvoicesComment", c => c.String());
            AlterColumn("dbo.Clients", "OtherComment", c => c.String());
            AlterColumn("dbo.ClientBillingComments", "Text", c => c.String());
            AlterColumn("dbo.Employees", "Comments", c => c.String());
            AlterColumn("dbo.Patients", "RequisitionsComment", c => c.String());
            AlterColumn("dbo.Patients", "OrderEntryAlert", c => c.String());
            AlterColumn("dbo.Patients", "StatementsComment", c => c.String());
            AlterColumn("dbo.Patients", "InvoicesComment", c => c.String());
            AlterColumn("dbo.Patients", "OtherComment", c => c.String());
            AlterColumn("dbo.Attorneys", "Comments", c => c.String());
            AlterColumn("dbo.Contacts", "Comments", c => c.String());
            AlterColumn("dbo.Departments", "Comments", c => c.String());
            AlterColumn("dbo.Locations", "Comment", c => c.String());
            AlterColumn("dbo.Physicians", "Comments", c => c.String());
            AlterColumn("dbo.CustomReports", "Comment", c => c.String());
            AlterColumn("dbo.DocumentInternalComments", "Text", c => c.String());
            AlterColumn("dbo.M2MOrderTest", "CanceledComments", c => c.String());
            AlterColumn("dbo.M2MOrderTest", "CriticalResultData_Comments", c => c.String());
            AlterColumn("dbo.M2MOrderTest", "UpdatedResultAdditionalInfo_ReportComments", c => c.String());
            AlterColumn("dbo.M2MOrderTest", "ClinicalRangeComment", c => c.String());
            AlterColumn("dbo.CallRules", "Comments", c => c.String());
            AlterColumn("dbo.Organism", "Comments", c => c.String());
            AlterColumn("dbo.AntibioticGroups", "Comments", c => c.String());
            AlterColumn("dbo.Antibiotics", "Comments", c => c.String());
            AlterColumn("dbo.M2MAntibioticM2MOrganismMicrobiologyFinalResult", "Comment", c => c.String());
            AlterColumn("dbo.M2MOrganismMicrobiologyFinalResult", "Comment", c => c.String());
            AlterColumn("dbo.CultureQuantities", "Comments", c => c.String());
            AlterColumn("dbo.MicrobiologyFinalResults", "Comment", c => c.String());
            AlterColumn("dbo.OrganismGroups", "Comments", c => c.String());
            AlterColumn("dbo.PricingRules", "Comment", c => c.String());
            AlterColumn("dbo.BillTypes", "Comments", c => c.String());
            AlterColumn("dbo.Payers", "Comments", c => c.String());
            AlterColumn("dbo.ClinicalRangeMicroes", "ReportComment", c => c.String());
            AlterColumn("dbo.CollectionSites", "Comments", c => c.String());
            AlterColumn("dbo.Medications", "Comment", c => c.String());
            AlterColumn("dbo.Medications", "ReportComment", c => c.String());
            AlterColumn("dbo.M2MProcedureM2MOrderTest", "Comment", c => c.String());
            AlterColumn("dbo.Sources", "Comments", c => c.String());
            AlterColumn("dbo.MicrobiologyPreliminaryResults", "Comment", c => c.String());
            AlterColumn("dbo.Findings", "Comments", c => c.String());
            AlterColumn("dbo.ClinicalRangeAlphas", "ReportComment", c => c.String());
            AlterColumn("dbo.ClinicalRangeAlphaMicroes", "ReportComment", c => c.String());
            AlterColumn("dbo.ClinicalRangeSpecificCuts", "InternalComment", c => c.String());
            AlterColumn("dbo.StandingOrders", "ReportComment", c => c.String());
            AlterColumn("dbo.StandingOrders", "RequisitionComments", c => c.String());
            AlterColumn("dbo.StandingOrders", "SpecimenComments", c => c.String());
            AlterColumn("dbo.StandingOrders", "OrderEntryAlert", c => c.String());
            AlterColumn("dbo.Diagnosis", "Comments", c => c.String());
            AlterColumn("dbo.LifeStages", "Comments", c => c.String());
            AlterColumn("dbo.PermittedDiagnosis", "Comments", c => c.String());
            AlterColumn("dbo.Requisitions", "ReportComment", c => c.String());
            AlterColumn("dbo.Requisitions", "RequisitionComments", c => c.String());
            AlterColumn("dbo.Requisitions", "SpecimenComments", c => c.String());
            AlterColumn("dbo.Requisitions", "OrderEntryAlert", c => c.String());
            AlterColumn("dbo.CancellationReasons", "Comments", c => c.String());
            AlterColumn("dbo.Employers", "Comments", c => c.String());
            AlterColumn("dbo.RequisitionInternalComments", "Text", c => c.String());
            AlterColumn("dbo.PathologyPrefixes", "Comments", c => c.String());
            AlterColumn("dbo.SpecimenTypes", "Comments", c => c.String());
            AlterColumn("dbo.ClinicalRangeNumerics", "ReportComment", c => c.String());
            AlterColumn("dbo.ClinicalRangeOpens", "ReportComment", c => c.String());
            AlterColumn("dbo.ReferenceLaboratories", "Comment", c => c.String());
            AlterColumn("dbo.RequisitionTests", "CanceledComments", c => c.String());
            AlterColumn("dbo.StandingOrderInternalComments", "Text", c => c.String());
            AlterColumn("dbo.QCControls", "Comment", c => c.String());
            AlterColumn("dbo.QCLots", "Comment", c => c.String());
            AlterColumn("dbo.AlphaResultLots", "Comment", c => c.String());
            AlterColumn("dbo.Transactions", "InvoiceComment", c => c.String());
            AlterColumn("dbo.Refund", "Comment", c => c.String());
            AlterColumn("dbo.AdjustmentInternalComments", "Text", c => c.String());
            AlterColumn("dbo.CreditInternalComments", "Text", c => c.String());
            AlterColumn("dbo.RefundInternalComments", "Text", c => c.String());
            AlterColumn("dbo.InvoiceInternalComments", "Text", c => c.String());
            AlterColumn("dbo.PaymentInternalComments", "Text", c => c.String());
            AlterColumn("dbo.CaseInternalComments", "Text", c => c.String());
            AlterColumn("dbo.Salesmen", "Comments", c => c.String());
            AlterColumn("dbo.PatientInternalComments", "Text", c => c.String());
            AlterColumn("dbo.CancellationRules", "RequisitionComments", c => c.String());
            AlterColumn("dbo.CancellationRules", "OrderComments", c => c.String());
            AlterColumn("dbo.OrderInternalComments", "Text", c => c.String());
            AlterColumn("dbo.TestCategories", "Comment", c => c.String());
            AlterColumn("dbo.CommentCategories", "Name", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.PickUpDays", "Comments", c => c.String());
            AlterColumn("dbo.Epidemiologies", "Comment", c => c.String());
            CreateIndex("dbo.CommentCategories", "Name", unique: true);
            CreateIndex("dbo.Comments", "Code", unique: true);
        }
    }
}
