/*
 * Builds the statistics-by-date report from exactly one picker configuration. The constructor
 * rejects every report type except StatisticByDateReport. ConfigureForGeneric asks a statistics
 * service for results over the configured ids and date range, and registers them as the data
 * source with the start and end dates as parameters. GetReport and GetReportFaxVersion both return
 * the same StatisticResultBlank layout, so standard and fax output look identical.
 */
namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using System.Linq;
    using global::MIVITIX.Core.DataTransferObjects.Reports.Statistics;
    using global::MIVITIX.Core.Domain.Data.Entities;
    using DefinitionsExpress;
    using global::MIVITIX.Core.BusinessLogic.Interfaces;
    using global::MIVITIX.Core.BusinessLogic.Services.Reports;
    using global::MIVITIX.Core.Shared.Enums;
    using global::MIVITIX.LIS.Environment;
    using global::MIVITIX.LIS.Reports.Core;
    using global::MIVITIX.LIS.Reports.Express.Extensions;
    using global::MIVITIX.LIS.Reports.Express.ReportConfig;

    /// <summary>
    ///     The statistic report builder express
    /// </summary>
    /// <seealso cref="ReportBuilderExpress{T}" />
    public class StatisticReportBuilder : ReportBuilderExpress<PickerClientReportConfig>
    {
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="StatisticReportBuilder" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public StatisticReportBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // The type check runs after the base constructor, so a builder for the wrong report
            // type fails at construction rather than when the report is generated.
            if (type != ReportTypeEnum.StatisticByDateReport)
            {
                throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        ///     Configures for generic.
        /// </summary>
        /// <param name="items">The items.</param>
        protected override void ConfigureForGeneric(System.Collections.Generic.IList<PickerClientReportConfig> items)
        {
            // Single throws if the list is empty or holds more than one configuration, so callers
            // must pass exactly one picker configuration.
            var item = items.Single();

            // The service is disposed when the using block ends, which is why ToList runs inside
            // the block while the service is still alive.
            using (var svc =
                   GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StatisticsService>())
            {
                var results = svc.GetStatisticalResults(item.Ids, item.StarDate, item.EndDate).ToList();
                // Both dates go to the report as short-date text through the ToShortDate extension
                // rather than as raw date values.
                this.AddParameter(ReportsSqlIniKey.MivitixInfoTransDate, item.StarDate.ToShortDate());
                this.AddParameter(ReportsSqlIniKey.MivitixInfoTransDateEnd, item.EndDate.ToShortDate());
                // No explicit name is given here, unlike the named "DataSource1" registration in
                // the neighbouring builders.
                this.AddDataSource(results);
            }
        }

        /// <summary>
        ///     Gets the report.
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            // Standard and fax requests share this one layout.
            return new StatisticResultBlank();
        }

        /// <summary>
        ///     Gets the fax version of report.
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new StatisticResultBlank();
        }
    }
}
