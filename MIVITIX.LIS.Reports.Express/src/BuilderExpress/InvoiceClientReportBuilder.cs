/*
 * Builds the client invoice report from Transaction entities instead of ids. It adds the settings
 * Logo and LogoName as parameters. InvoiceManager converts the transactions into rows, which are
 * registered under the M2MInvoice data set. This builder accepts the same INVOICECLIENTNEW type as
 * the id-based invoice builder. It uses the InvoiceClient layouts for both print and fax.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DataExpress.Billing;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class InvoiceClientReportBuilder : ReportBuilderExpress<Transaction>
    {
        public InvoiceClientReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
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

        protected override void ConfigureForGeneric(IList<Transaction> items)
        {
            IReportBuilderExpress logo = this.AddParameter(DataSets.Logo, this.Settings.GetValue(DataSets.Logo));
            IReportBuilderExpress logoName = this.AddParameter(DataSets.LogoName, this.Settings.GetValue(DataSets.LogoName));
            // InvoiceManager turns the transactions into invoice rows, and ToList loads them
            // immediately. The M2MInvoice name must match the binding in the layout.
            IReportBuilderExpress m2MInvoices = this.AddDataSource(DataSets.M2MInvoice, new InvoiceManager(items).ToList());

        }

        protected override XtraReport GetReport()
        {
            // The namespace-qualified names select the DefinitionsExpress print layout and its Fax
            // counterpart.
            return new DefinitionsExpress.InvoiceClient();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new DefinitionsExpress.Fax.InvoiceClientFax();
        }
    }
}
