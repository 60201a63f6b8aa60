/*
 * Builds the client invoice report from a list of ids. First it copies the Logo and LogoName
 * values from settings into report parameters. Then it fetches invoice DTOs through
 * InvoiceClientReportService, created from the global provider service, and adds them as a data
 * source with no data set name. Only INVOICECLIENTNEW is accepted. Print and fax use InvoiceClient
 * and InvoiceClientFax.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Reports.Microbiology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class InvoiceClientNewReportBuilder : ReportBuilderExpress<int>
    {
        public InvoiceClientNewReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // INVOICECLIENTNEW is the only accepted type. Any other value throws.
            switch (type)
            {
                case ReportTypeEnum.INVOICECLIENTNEW:
                    break;
                default:
                    throw new System.InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            // The parameters are added before the data so that the logo and its name come from the
            // current settings on every build.
            IReportBuilderExpress logo = this.AddParameter(DataSets.Logo, this.Settings.GetValue(DataSets.Logo));
            IReportBuilderExpress logoName = this.AddParameter(DataSets.LogoName, this.Settings.GetValue(DataSets.LogoName));

            using (var reportService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientReportService>())
            {
                // The invoices are loaded into a list before the using block ends and the service
                // is disposed.
                List<InvoiceClientDTO> invoicesData = reportService.GetInvoices(items).ToList();

                // This overload takes no data set name, unlike the named CReport or M2MInvoice
                // sources in the other builders.
                IReportBuilderExpress m2MInvoices = this.AddDataSource(invoicesData);
            }
        }

        protected override XtraReport GetReport()
        {
            return new InvoiceClient();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new InvoiceClientFax();
        }
    }
}
