/*
 * Builds the advanced per diem invoice report from integer keys and accepts only
 * InvoicePerdiemAdvanced. ConfigureForGeneric adds banner and footer parameters, then calls
 * GetAdvancedInvoices on InvoicePerDiemReportService. The plain per diem builder uses the same
 * service with GetInvoices. The listed rows are registered under a fixed data source name.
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

    public class InvoicePerdiemAdvancedReportBuilder : ReportBuilderExpress<int>
    {
        public InvoicePerdiemAdvancedReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Any other report type throws InvalidOperationException, including plain
            // InvoicePerdiem, which has its own builder.
            if (type != ReportTypeEnum.InvoicePerdiemAdvanced)
            { throw new System.InvalidOperationException(); }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ReportConstants.REPORTING_BANNER, Settings.GetValue(ReportConstants.REPORTING_BANNER));
            AddParameter(ReportConstants.FOOTER_TEXT, Settings.GetValue(ReportConstants.FOOTER_TEXT));
            using (InvoicePerDiemReportService invoicePerDiemReportServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemReportService>())
            {
                // ToList runs inside the using block, so the advanced rows are read before the
                // service is disposed.
                var invoices = invoicePerDiemReportServices.GetAdvancedInvoices(items).ToList();
                // The data source name is written here as a string literal, not taken from
                // ReportConstants as in the plain per diem builder.
                AddDataSource("TransactionPerdiemAdvancedDTO", invoices);
            }
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new InvoicePerDiemAdvanced();
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            // Fax output uses the plain per diem fax layout, InvoicePerDiemFax, not an
            // advanced-specific definition.
            return new InvoicePerDiemFax();
        }
    }
}
