/*
 * Builds the patient detail invoice report from integer keys. It accepts four report types:
 * InvoicePatientDetail, InvoicePatientDetailIndividual, InvoicePatientDetailReport and
 * InvoicePatientDetailReportAB. All four share the same data and layouts. ConfigureForGeneric adds
 * banner and footer parameters from Settings, fetches invoice rows through
 * InvoicePatientReportServices and passes them to AddDataSource without a name. GetReport and
 * GetReportFaxVersion pick the normal or the fax layout.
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

    public class InvoicePatientDetailReportBuilder : ReportBuilderExpress<int>
    {
        private Dictionary<int, InvoiceBillingStatus> invoiceBillingStatuses = new Dictionary<int, InvoiceBillingStatus>();

        public InvoicePatientDetailReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // A type outside the four listed throws InvalidOperationException, so a new detail
            // variant only works here once this condition names it.
            if (type != ReportTypeEnum.InvoicePatientDetail && type != ReportTypeEnum.InvoicePatientDetailIndividual
                && type != ReportTypeEnum.InvoicePatientDetailReport && type != ReportTypeEnum.InvoicePatientDetailReportAB)
            { throw new System.InvalidOperationException(); }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ReportConstants.REPORTING_BANNER, Settings.GetValue(ReportConstants.REPORTING_BANNER));
            AddParameter(ReportConstants.FOOTER_TEXT, Settings.GetValue(ReportConstants.FOOTER_TEXT));
            using (InvoicePatientReportServices invoicePatientReportServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientReportServices>())
            {
                // The rows are listed before the using block ends and disposes the service that
                // produced them.
                var invoices = invoicePatientReportServices.GetInvoices(items).ToList();
                AddDataSource(invoices);
            }
        }
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new InvoicePatientDetail();
        }
        /// <summary>
        /// Unlike the insurance builder, fax output uses a separate InvoicePatientDetailFax
        /// definition.
        /// </summary>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new InvoicePatientDetailFax();
        }
    }
}
