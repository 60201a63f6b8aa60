/*
 * Builds the client statement report. First it publishes the MIVITIXAddress and MIVITIXPhone
 * settings as report parameters. It then takes the single picker config and requests client
 * statements from a StatementReportService. The rows are registered under STATEMENT_REPORT, and
 * normal and fax output share the Statements2 layout.
 */
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class StatementClientReportBuilder : ReportBuilderExpress<PickerClientReportConfig>
    {
        public StatementClientReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Only StatementClient_General is accepted; any other type throws at construction.
            if (type != ReportTypeEnum.StatementClient_General)
                throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<PickerClientReportConfig> items)
        {
            // Each parameter carries the same name as the setting key it is read from.
            AddParameter("MIVITIXAddress", Settings.GetValue("MIVITIXAddress"));
            AddParameter("MIVITIXPhone", Settings.GetValue("MIVITIXPhone"));

            // Single requires exactly one config and throws on an empty or multi-item list.
            var config = items.Single();

            using var qc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StatementReportService>();
            // The config's ids, start and end dates and OpenBalance value are passed straight to
            // the service. ToList reads every row before the service is disposed at method end.
            var sendout = qc
                .GetClientStatement(config.Ids, config.StarDate, config.EndDate, config.OpenBalance)
                .ToList();

            AddDataSource(DomainNames.STATEMENT_REPORT, sendout);
        }

        protected override XtraReport GetReport()
        {
            return new DefinitionsExpress.Statements2();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new DefinitionsExpress.Statements2();
        }
    }

}
