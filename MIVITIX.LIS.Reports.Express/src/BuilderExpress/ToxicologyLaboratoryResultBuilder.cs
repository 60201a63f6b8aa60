using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using System.Linq;
    using DevExpress.XtraReports.UI;
    using global::MIVITIX.Core.Domain.Data;
    using global::MIVITIX.Core.Domain.Data.Entities.OrderEntry; 
    using Express.DataExpress;
    using Express.DataExpress.Toxicology;
    using ReportConfig;
    using global::MIVITIX.LIS.Reports.Core;
    using DefinitionsExpress;
    using global::MIVITIX.Core.Shared.Enums;

    /// <summary>
    ///     The toxicology laboratory result builder
    /// </summary>
    /// <seealso cref="ReportBuilderExpress{T}" />
    public class ToxicologyLaboratoryResultBuilder : ReportBuilderExpress<int>
    {
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ToxicologyLaboratoryResultBuilder" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public ToxicologyLaboratoryResultBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // This builder accepts only the Order type, and items are order ids.
            if (type != ReportTypeEnum.Order)
            {
                throw new System.InvalidOperationException();
            }

            this.unitOfWork = context;
        }

        /// <summary>
        ///     Configures for generic.
        /// </summary>
        /// <param name="items">The items.</param>
        protected override void ConfigureForGeneric(System.Collections.Generic.IList<int> items)
        {

            // Only orders whose Id appears in items are loaded; ids with no matching order are
            // skipped, and an empty list produces an empty report.
            var orders = context.GetRepository<Order>()
                .GetAll(false)
                .Where(ce => items.Contains( ce.Id)).ToList();

            // ToList() runs the manager's enumeration once and stores the resulting rows as the
            // data source.
            var viewManager = new ToxicologyResultManager(orders, context, Settings).ToList();

            var r = this.AddDataSource("DataSource1", viewManager);
        }

        /// <summary>
        /// Gets the report.
        /// </summary>
        /// <returns></returns>
        protected override XtraReport GetReport()
        {
            // The screen layout depends on a setting: LaboratoryResults when the configured
            // default is LaboratoryResults, otherwise LaboratoryResults2.
            if (Settings.GetLaboratoryResultDefaultType() == ReportTypeEnum.LaboratoryResults)
            {
                return new LaboratoryResults();
            }
            return new LaboratoryResults2();
        }

        /// <summary>
        /// Gets the report fax version.
        /// </summary>
        /// <returns></returns>
        protected override XtraReport GetReportFaxVersion()
        {
            ReportTypeEnum defaultType = Settings.GetLaboratoryResultDefaultType();

            // The fax output always uses LaboratoryResultsFax, whatever the configured default is.
            return new LaboratoryResultsFax();
        }
    }
}
