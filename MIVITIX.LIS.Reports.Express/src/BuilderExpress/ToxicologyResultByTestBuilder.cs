/*
 * Builds laboratory result reports restricted to certain test types, starting from a list of order
 * ids. The constructor accepts only the Order report type. ConfigureForGeneric first registers
 * client and sales-rep parameters from Settings. It then loads the matching orders' tests, derives
 * the distinct orders and their physician groupings, and feeds all three to the region and result
 * builders, whose sorted output becomes "DataSource1". The layout is chosen from the configured
 * default laboratory result type, while fax requests get the fax layout.
 */
namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using System.Linq;
    using DevExpress.XtraReports.UI;
    using global::Aoe;
    using global::MIVITIX.Core.Domain.Data;
    using global::MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using global::MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using Express.DataExpress;
    using Express.DataExpress.Toxicology;
    using Express.ViewModels;
    using ReportConfig;
    using global::MIVITIX.LIS.Reports.Core;
    using DefinitionsExpress;
    using global::MIVITIX.Core.Shared.Enums;

    /// <summary>
    ///     The toxicology result by test builder
    /// </summary>
    /// <seealso cref="ReportBuilderExpress{T}" />
    public class ToxicologyResultByTestBuilder : ReportBuilderExpress<int>
    {
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="ToxicologyResultByTestBuilder" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="format">The format.</param>
        /// <exception cref="System.InvalidOperationException"></exception>
        public ToxicologyResultByTestBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Any report type other than Order throws InvalidOperationException during
            // construction.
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
            // Each parameter is registered under the same key it is read from in Settings, so the
            // report sees the configured sales-rep, client and toll-free values by key name.
            this.AddParameter(ReportsSqlIniKey.SalesRepName, Settings.GetValue(ReportsSqlIniKey.SalesRepName));
            this.AddParameter(ReportsSqlIniKey.SalesRepPhone, Settings.GetValue(ReportsSqlIniKey.SalesRepPhone));

            this.AddParameter(ReportsSqlIniKey.ClientCode, Settings.GetValue(ReportsSqlIniKey.ClientCode));
            this.AddParameter(
                ReportsSqlIniKey.ClientIdentifier,
                Settings.GetValue(ReportsSqlIniKey.ClientIdentifier));
            this.AddParameter(ReportsSqlIniKey.ClientAcronym, Settings.GetValue(ReportsSqlIniKey.ClientAcronym));
            this.AddParameter(ReportsSqlIniKey.TollFree, Settings.GetValue(ReportsSqlIniKey.TollFree));

            // Filters the orders to those whose Id is in items, flattens them to their tests, and
            // keeps only tests whose Type cast to int is 64 or 128. Duplicate ids in items change
            // nothing, because Contains is only a membership test.
            var tests = context.GetRepository<Order>().GetAll(false)
                .Where(ce => items.Contains(ce.Id))
                .SelectMany(i => i.Tests)
                .Where(a => (int)a.Test.Type == 64 || (int)a.Test.Type == 128)
                .ToList();
            // Grouping by Order and taking the keys yields each order once, and only orders with
            // at least one kept test. For example, for ids {5, 7} where order 7 has no qualifying
            // test, only order 5 remains.
            var orders = tests.GroupBy(d => d.Order).Select(a => a.Key);
            var physicianOrders = ReportHelpers.BuildPhysicianGroups(orders);
            // The same physician groups feed both the region builder and the result builder, so
            // regions and physician sections come from one grouping of the same filtered tests.
            var regions = new LaboratoryResultBuilder3(tests, context, Settings, physicianOrders);
            var resultBuilder = new LaboratoryResultBuilder2();
            resultBuilder.WithPhysicianOrders(context, orders, physicianOrders);
            resultBuilder.WithLaboratoryRegions(regions);
            // Both builders are configured with the physician orders and the regions before the
            // sorted results are requested.
            var printOrders = resultBuilder.GetSortedResults();

            var dataSource = AddDataSource("DataSource1", printOrders);
        }

        /// <summary>
        /// Gets the report.
        /// </summary>
        /// <returns></returns>
        protected override XtraReport GetReport()
        {
            // When the configured default is LaboratoryResults, that layout is used; any other
            // value falls through to LaboratoryResults2.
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
            // Fax output uses LaboratoryResultsFax whatever the configured default type is.
            return new DefinitionsExpress.Fax.LaboratoryResultsFax();
        }
    }
}
