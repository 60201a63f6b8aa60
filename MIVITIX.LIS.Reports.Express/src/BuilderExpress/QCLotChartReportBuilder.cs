using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.ReportConfig;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>
    /// The QC lot chart (the locator's QCReport for any T but QCReportResultDTO): the results of the one config given,
    /// charted between its lines and limits.
    /// </summary>
    public class QCLotChartReportBuilder : ReportBuilderExpress<QCLotChartReportConfig>
    {
        private QCLotChartReportConfig config;

        public QCLotChartReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<QCLotChartReportConfig> items)
        {
            config = items.Single();
            AddDataSource(config.QcResults.ToList());
        }

        protected override XtraReport GetReport() => new QCLotChartReport(config?.ChartLines, config?.MinValue, config?.MaxValue);
    }

    /// <summary>The QC alpha results (the locator's QCReport for QCReportResultDTO): one line per result.</summary>
    public class QCAlphaResultReportBuilder : ReportBuilderExpress<QCReportResultDTO>
    {
        public QCAlphaResultReportBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override XtraReport GetReport() => new QCAlphaResultReport();
    }
}
