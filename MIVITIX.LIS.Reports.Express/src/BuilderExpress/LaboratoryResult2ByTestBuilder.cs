/*
 * Builds the laboratory results report from individual order-test links and accepts either
 * LaboratoryResults2ByTest or LaboratoryResultsVersionThree. ConfigureForGeneric adds five
 * settings-driven parameters, reduces the tests to their distinct orders and groups those orders
 * by physician. It hands the tests, orders and physician grouping to two result builders.
 * LaboratoryResultBuilder3 produces the laboratory regions, and LaboratoryResultBuilder2 combines
 * them with the physician orders. Its sorted output becomes the PATIENT_GROUPED_TESTS data source.
 */
using MIVITIX.Core.BusinessLogic.Archive.Reports;
namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    using Aoe;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Shared.Enums;
    using DataExpress;
    using DefinitionsExpress;
    using System.Linq;
    using ViewModels;

    /// <summary>
    /// Generates a laboratory result from a single <see cref="M2MOrderTest"/> entry.
    /// </summary>
    public class LaboratoryResult2ByTestBuilder : ReportBuilderExpress<M2MOrderTest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LaboratoryResult2ByTestBuilder"/> class.
        /// </summary>
        public LaboratoryResult2ByTestBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Both accepted types share this builder and its two layouts; any other type throws
            // InvalidOperationException.
            if (type != ReportTypeEnum.LaboratoryResults2ByTest && type != ReportTypeEnum.LaboratoryResultsVersionThree)
            { throw new System.InvalidOperationException(); }

            unitOfWork = context;
        }
        protected override void ConfigureForGeneric(System.Collections.Generic.IList<M2MOrderTest> items)
        {
            AddParameter(ReportConstants.REPORTING_BANNER, Settings.GetValue(ReportConstants.REPORTING_BANNER));
            AddParameter(ReportConstants.FOOTER_TEXT, Settings.GetValue(ReportConstants.FOOTER_TEXT));
            AddParameter(ReportConstants.REPORTING_BANNER_RIGHT, Settings.GetValue(ReportConstants.REPORTING_BANNER_RIGHT));
            AddParameter(ReportConstants.PHYSICIAN_ORDERLIMIT, Settings.GetValue(ReportConstants.PHYSICIAN_ORDERLIMIT));
            // SHOW_SELECTED_TEST_ONLY is passed on as a raw settings value like the others; this
            // method does not filter the items by it.
            AddParameter(ReportConstants.SHOW_SELECTED_TEST_ONLY, Settings.GetValue(ReportConstants.SHOW_SELECTED_TEST_ONLY));

            // Yields each distinct order once, in the order it first appears among the tests. For
            // example, tests A and C on order 1 and test B on order 2 give orders 1, 2. The query
            // is deferred, so each consumer below runs it again over the items.
            var groupedOrders = items.GroupBy(o => o.Order).Select(o => o.Key);

            // The resulting dictionary is shared by the region builder and the result builder, so
            // both work from the same physician grouping.
            var physicianOrderDict = ReportHelpers.BuildPhysicianGroups(groupedOrders);

            // Build the data source
            var laboratoryRegions = new LaboratoryResultBuilder3(items, context, Settings, physicianOrderDict);
            var resultBuilder = new LaboratoryResultBuilder2();
            resultBuilder.WithPhysicianOrders(context, groupedOrders, physicianOrderDict);
            resultBuilder.WithLaboratoryRegions(laboratoryRegions);
            // The physician orders and the regions are both supplied before GetSortedResults is
            // called.
            var dataSource = resultBuilder.GetSortedResults();
            AddDataSource(ReportConstants.PATIENT_GROUPED_TESTS, dataSource);
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new LaboratoryResults2();
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            // The fax layout is the separate LaboratoryResultsFax definition, reached through its
            // Fax namespace.
            return new DefinitionsExpress.Fax.LaboratoryResultsFax();
        }
    }
}
