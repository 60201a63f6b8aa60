namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using System.Linq;
    using DefinitionsExpress;
    using global::MIVITIX.Core.BusinessLogic.Interfaces;
    using global::MIVITIX.Core.BusinessLogic.Services.Billing.Reports;
    using global::MIVITIX.Core.Shared.Enums;
    using global::MIVITIX.LIS.Environment;
    using global::MIVITIX.LIS.Reports.Core;
    using global::MIVITIX.LIS.Reports.Express.ReportConfig;

    /// <summary>
    ///     The patient statement report builder
    /// </summary>
    /// <seealso cref="ReportBuilderExpress{T}" />
    public class StatementPatientReportBuilder : ReportBuilderExpress<PickerClientReportConfig>
    {
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="StatementPatientReportBuilder" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public StatementPatientReportBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Each builder accepts exactly one report type; any other value fails at construction
            // time, before any data is loaded.
            if (type != ReportTypeEnum.StatementPatient)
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
            // Add named parameters
            this.AddParameter(ReportsSqlIniKey.Tollfree, Settings.GetValue(ReportsSqlIniKey.Tollfree));
            var address =
                this.AddParameter(ReportsSqlIniKey.Address, Settings.GetValue(ReportsSqlIniKey.Address));

            // Single() throws unless exactly one picker config is passed, so an empty list or a
            // list of several configs both fail here.
            var item = items.Single();
            using (var svc = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StatementReportServices>())
            {
                // ToList() materializes the statements before the service is disposed at the end
                // of the using block, so the report never enumerates through a disposed service.
                var statements = svc
                    .GetPatientStatement(item.Ids, item.StarDate, item.EndDate, item.OpenBalance).ToList();

                // The data source is registered under the name "DataSource1", so the Statements2
                // layout has to bind to that name.
                this.AddDataSource("DataSource1", statements);
            }
        }

        /// <summary>
        ///     Gets the report.
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            // The screen and fax versions return the same layout, so this builder has no separate
            // fax design.
            return new Statements2();
        }

        /// <summary>
        ///     Gets the fax version of report.
        /// </summary>
        /// <returns></returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new Statements2();
        }
    }
}
