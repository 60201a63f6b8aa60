/*
 * Builds the general sales-commission report. The constructor accepts only the
 * SalesCommission_GENERAL type. ConfigureForGeneric takes the one commission config, asks a
 * provider-created SalesComissionReportServices for its rows and binds them as report data. The
 * normal and fax paths both return the SalesCommision layout.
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
    public class SalesComissionReportBuilder : ReportBuilderExpress<SalesComissionReportConfigDTO>
    {
        public SalesComissionReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Any other report type throws here, so a mismatched builder fails before any data is
            // loaded.
            if (type != ReportTypeEnum.SalesCommission_GENERAL)
                throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<SalesComissionReportConfigDTO> items)
        {
            
            // Single throws when the list is empty or holds more than one config, so callers must
            // pass exactly one.
            var salesConfig = items.Single();
            using var qc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SalesComissionReportServices>();
            var commissions = qc.GetItems(salesConfig).ToList();

            var builder = AddDataSource(commissions);
        }

        protected override XtraReport GetReport()
        {
            return new DefinitionsExpress.SalesCommision();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new DefinitionsExpress.SalesCommision();
        }
    }
}
