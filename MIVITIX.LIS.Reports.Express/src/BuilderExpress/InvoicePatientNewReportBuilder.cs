/*
 * Builds the patient invoice report from integer keys by querying InvoicePatientReportService.
 * InvoicePatientReportBuilder in this folder builds the same report from Transaction entities
 * instead. This builder accepts only the InvoicePatient type, adds banner and footer parameters,
 * registers the fetched rows as an unnamed data source, and returns the InvoicePatient or
 * InvoicePatientFax layout.
 */
using MIVITIX.Core.BusinessLogic.Archive.Reports;
namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
    using MIVITIX.Core.DataTransferObjects.Billing.Reports;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
    using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
    using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
    using System.Collections.Generic;
    using System.Linq;

    public class InvoicePatientNewReportBuilder : ReportBuilderExpress<int>
    {
        private Dictionary<int, InvoiceBillingStatus> invoiceBillingStatuses = new Dictionary<int, InvoiceBillingStatus>();

        public InvoicePatientNewReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // InvoicePatientReportBuilder also accepts only InvoicePatient, so this check cannot
            // tell the two builders apart; the caller's choice of class decides which input form
            // is used.
            if (type != ReportTypeEnum.InvoicePatient)
            { throw new System.InvalidOperationException(); }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ReportConstants.REPORTING_BANNER, Settings.GetValue(ReportConstants.REPORTING_BANNER));
            AddParameter(ReportConstants.FOOTER_TEXT, Settings.GetValue(ReportConstants.FOOTER_TEXT));
            using (InvoicePatientReportService invoicePatientReportServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientReportService>())
            {
                // The service is created through the provider service on each call. The rows are
                // listed inside the using block, before the service is disposed.
                var invoices = invoicePatientReportServices.GetInvoices(items).ToList();
                AddDataSource(invoices);
            }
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
