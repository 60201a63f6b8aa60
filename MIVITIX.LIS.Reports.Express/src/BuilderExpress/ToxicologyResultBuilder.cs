using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using System.Linq;
    using DevExpress.XtraReports.UI;
    using global::MIVITIX.Core.Domain.Data;
    using global::MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using global::MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using Express.DataExpress;
    using Express.DataExpress.Toxicology;
    using ReportConfig;
    using global::MIVITIX.LIS.Reports.Core;
    using DefinitionsExpress;
    using global::MIVITIX.Core.Shared.Enums;

    /// <summary>
    ///     The toxicology result builder
    /// </summary>
    /// <seealso cref="ReportBuilderExpress{T}" />
    public class ToxicologyResultBuilder : ReportBuilderExpress<Order>
    {
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ToxicologyResultBuilder" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public ToxicologyResultBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Only the Order type is accepted; items are Order entities the caller has already
            // loaded.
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
        protected override void ConfigureForGeneric(System.Collections.Generic.IList<Order> items)
        {
            // The orders are passed as given, with no reload from the data store, so they must
            // already carry whatever data the manager reads.
            var viewManager = new ToxicologyResultManager(items, unitOfWork, Settings).ToList();

            var r = this.AddDataSource("DataSource1", viewManager);
        }

        /// <summary>
        /// Gets the report.
        /// </summary>
        /// <returns></returns>
        protected override XtraReport GetReport()
        {
            // When the configured default is LaboratoryResults, that layout is used; every other
            // value selects LaboratoryResults2.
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

            // The fax output always uses LaboratoryResultsFax, whichever layout is set as the
            // screen default.
            return new LaboratoryResultsFax();
        }
    }
}
