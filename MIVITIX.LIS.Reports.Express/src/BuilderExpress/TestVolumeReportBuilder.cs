namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using System.Linq;
    using global::MIVITIX.Core.DataTransferObjects.Reports.Volume;
    using DefinitionsExpress;
    using global::MIVITIX.Core.BusinessLogic.Interfaces;
    using global::MIVITIX.Core.BusinessLogic.Services.Reports;
    using global::MIVITIX.Core.Shared.Enums;
    using global::MIVITIX.LIS.Environment;
    using global::MIVITIX.LIS.Reports.Core;
    using global::MIVITIX.LIS.Reports.Express.Extensions;
    using global::MIVITIX.LIS.Reports.Express.ReportConfig;

    /// <summary>
    ///     The test volume report builder express
    /// </summary>
    /// <seealso cref="ReportBuilderExpress{T}" />
    public class TestVolumeReportBuilder : ReportBuilderExpress<PickerClientReportConfig>
    {
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="TestVolumeReportBuilder" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public TestVolumeReportBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Only TestVolume is accepted; any other type throws InvalidOperationException.
            if (type != ReportTypeEnum.TestVolume)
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
            // Single() throws unless exactly one picker config is supplied.
            var item = items.Single();

            using (var svc =
                   GlobalConfiguration.Current.Services.Get<IProviderService>().Create<VolumeReportService>())
            {
                // ToList() runs the query while the service is still open, because it is disposed
                // at the end of the using block.
                var results = svc.GetTestVolume(item.Ids,item.StarDate,item.EndDate).ToList();
                this.AddParameter(ReportsSqlIniKey.MivitixInfoTransDate, item.StarDate.ToShortDate());
                this.AddParameter(ReportsSqlIniKey.MivitixInfoTransDateEnd, item.EndDate.ToShortDate());
                // The TestVolume layout binds to the data source named "DataSource1".
                this.AddDataSource("DataSource1", results);
            }
        }

        /// <summary>
        ///     Gets the report.
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            // The screen and fax outputs share the TestVolume layout.
            return new TestVolume();
        }

        /// <summary>
        ///     Gets the fax version of report.
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new TestVolume();
        }
    }
}
