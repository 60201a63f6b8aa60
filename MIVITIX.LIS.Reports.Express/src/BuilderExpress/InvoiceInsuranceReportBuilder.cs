/*
 * Builds the insurance invoice report from a list of integer keys. The constructor accepts only
 * the InvoiceInsurance report type. ConfigureForGeneric adds the banner and footer settings as
 * parameters and loads invoice rows through InvoiceInsuranceReportService. Both layout hooks
 * return the same InvoiceInsurance definition.
 */
using MIVITIX.Core.BusinessLogic.Archive.Reports;
namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
    using MIVITIX.Core.DataTransferObjects.Billing.Reports;
    using System.Collections.Generic;
    using System.Linq;

    public class InvoiceInsuranceReportBuilder : ReportBuilderExpress<int>
    {
        public InvoiceInsuranceReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // The base constructor has already run when this check fires; any report type other
            // than InvoiceInsurance throws InvalidOperationException.
            if (type != ReportTypeEnum.InvoiceInsurance)
            { throw new System.InvalidOperationException(); }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ReportConstants.REPORTING_BANNER, Settings.GetValue(ReportConstants.REPORTING_BANNER));
            AddParameter(ReportConstants.FOOTER_TEXT, Settings.GetValue(ReportConstants.FOOTER_TEXT));
            using (InvoiceInsuranceReportService invoicePatientReportServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceReportService>())
            {
                // ToList materializes the rows while the service is still open, so a lazy sequence
                // is not read after the using block disposes the service.
                var invoices = invoicePatientReportServices.GetInvoices(items).ToList();
                AddDataSource(invoices);
            }
        }
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new InvoiceInsurance();
        }
        /// <summary>
        /// The fax hook returns the same InvoiceInsurance layout as GetReport, so fax and normal
        /// output share one definition.
        /// </summary>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new InvoiceInsurance();
        }
    }
}
