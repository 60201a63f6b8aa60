/*
 * Builds the sales-commission summary report from the same config and service as the detailed
 * commission builder. Only the SalesCommissionSummary_GENERAL type is accepted. The rows are bound
 * unchanged, and the normal and fax paths both use the SalesCommisionSummary layout.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using MIVITIX.LIS.Reports.Express.ViewModels.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class SalesComissionSummaryReportBuilder : ReportBuilderExpress<SalesComissionReportConfigDTO>
    {
        public SalesComissionSummaryReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Construction with any other type throws InvalidOperationException.
            if (type != ReportTypeEnum.SalesCommissionSummary_GENERAL)
                throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<SalesComissionReportConfigDTO> items)
        {
            // Exactly one config is required; Single throws on an empty or longer list.
            var salesConfig = items.Single();
            using var qc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SalesComissionReportServices>();
            // ToList reads every row while the service is still open, because the using
            // declaration disposes it when the method returns.
            var commissions = qc.GetItems(salesConfig).ToList();

            AddDataSource(commissions);

        }

        protected override XtraReport GetReport()
        {
            return new DefinitionsExpress.SalesCommisionSummary();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new DefinitionsExpress.SalesCommisionSummary();
        }
    }
}
