/*
 * Builds the patient invoice report directly from Transaction entities. The constructor accepts
 * only InvoicePatient. ConfigureForGeneric adds the banner and footer parameters and feeds the
 * transactions through InvoiceManager into a data source named by INVOICEMANAGER_PARAMETERNAME.
 * The layout hooks return InvoicePatient or InvoicePatientFax.
 */
using MIVITIX.Core.BusinessLogic.Archive.Reports;
namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
    using MIVITIX.Core.DataTransferObjects.Billing.Reports;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Domain.Data.Entities.Billing;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
    using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
    using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class InvoicePatientReportBuilder : ReportBuilderExpress<Transaction>
    {
        private Dictionary<int, InvoiceBillingStatus> invoiceBillingStatuses = new Dictionary<int, InvoiceBillingStatus>();

        public InvoicePatientReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // InvoicePatientNewReportBuilder accepts the same report type but takes integer keys;
            // both builders return the same two layouts.
            if (type != ReportTypeEnum.InvoicePatient)
            { throw new System.InvalidOperationException(); }
        }

        protected override void ConfigureForGeneric(IList<Transaction> items)
        {
            AddParameter(ReportConstants.REPORTING_BANNER, Settings.GetValue(ReportConstants.REPORTING_BANNER));
            AddParameter(ReportConstants.FOOTER_TEXT, Settings.GetValue(ReportConstants.FOOTER_TEXT));

            // This uses the same InvoiceManager setup as the pending builder but only the two
            // shared parameters. The list is materialized here, so the report reads a fixed set of
            // rows.
            AddDataSource(ReportConstants.INVOICEMANAGER_PARAMETERNAME, new InvoiceManager(items).ToList());
        }
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {

            return new InvoicePatient();
        }
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new InvoicePatientFax();
        }
    }
}
