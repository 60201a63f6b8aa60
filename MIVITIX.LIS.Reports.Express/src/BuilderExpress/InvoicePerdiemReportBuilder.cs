/*
 * Builds the plain per diem invoice report from integer keys and accepts only InvoicePerdiem.
 * ConfigureForGeneric reads the banner and footer texts from Settings into parameters and fetches
 * invoices through InvoicePerDiemReportService inside a using block. It registers them as a named
 * data source. The layout hooks return InvoicePerDiem or the shared fax layout.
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
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;

    public class InvoicePerdiemReportBuilder : ReportBuilderExpress<int>
    {
        public InvoicePerdiemReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Any other report type, including InvoicePerdiemAdvanced, throws
            // InvalidOperationException once the base constructor has run.
            if (type != ReportTypeEnum.InvoicePerdiem)
            { throw new System.InvalidOperationException(); }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ReportConstants.REPORTING_BANNER, Settings.GetValue(ReportConstants.REPORTING_BANNER));
            AddParameter(ReportConstants.FOOTER_TEXT, Settings.GetValue(ReportConstants.FOOTER_TEXT));
            using (InvoicePerDiemReportService invoicePerDiemReportServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemReportService>())
            {
                // The invoices are listed while the service is still open, since the using block
                // disposes it right after.
                var invoices = invoicePerDiemReportServices.GetInvoices(items).ToList();

                // The rows come from the per diem service, yet they are registered under
                // INVOICEMANAGER_PARAMETERNAME, the same name the InvoiceManager-based builders
                // use.
                AddDataSource(ReportConstants.INVOICEMANAGER_PARAMETERNAME, invoices);
            }
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            // The normal layout is InvoicePerDiem, while fax uses InvoicePerDiemFax, which the
            // advanced builder shares.
            return new InvoicePerDiem();
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new InvoicePerDiemFax();
        }
    }
}
