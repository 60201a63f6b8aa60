/*
 * Builds the result worksheet-by-test report from order-test links. The main data source keeps
 * links that have no valid run and whose test is not barcode-only, headline or profile. These
 * links pass through the domain restrictions and are each wrapped in a view model. A subreport
 * handler takes an order id from the first parameter and loads the active links for it. It keeps
 * those with an empty result on the requested worksheet. Dispose releases the Context unit of work
 * before the base cleanup.
 */
using MIVITIX.LIS.Reports.Local.Properties;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class ResultWorksheetByTestReportBuilder : ReportBuilder<M2MOrderTest>
    {
        public ResultWorksheetByTestReportBuilder(IReportProxy report, ReportFormat format)
            : base(report, ReportTypeEnum.ResultWorksheetByTest, format)
        {
        }

        public override void ConfigureForGeneric(System.Collections.Generic.IList<M2MOrderTest> items, MIVITIX.Core.Domain.Data.IUnitOfWork context)
        {
            var m2ms = items.Where(m => m.Test.Type != TestType.BarcodeOnly && m.Test.Type != TestType.Headline && m.ValidRun == null && m.Test.Type != TestType.Profile).AsEnumerable();
            var factory = ApplyDomainRestrinctions(m2ms)
                .Select(m => new ViewOrderTest(m)).ToList();
            AddDataSource(Resources.ResultWorksheetByTestDS, factory);
        }

        private void AddI_M2MsSubreportSubprocessing(object reportObject, IReportSubprocessingEventArgs e)
        {
            var resultId = 0;
            // If there are no parameters or the first value is not an integer, the handler returns
            // without adding any data source.
            if (e.ParametersCount <= 0 || !int.TryParse(e.GetParameterValue(0, 0), out resultId))
                return;

            var info = Context.GetRepository<M2MOrderTest>().GetActives().Where(m => m.OrderId == resultId && m.Test.Type != TestType.Headline
                                        && m.Test.Type != TestType.Profile).AsEnumerable();

            int worksheetId;
            // A missing or non-numeric worksheet parameter leaves worksheetId at 0. The comparison
            // below maps 0 to null, so it then selects tests with no worksheet, not tests on every
            // worksheet.
            int.TryParse(e.GetParameterValue(Resources.WorksheetIdSubReportParam, 0), out worksheetId);
            var m2Ms =
                info.Where(
                        m =>
                            string.IsNullOrEmpty(m.GetResult()) &&
                            m.Test.WorksheetId == (worksheetId != 0 ? worksheetId : null) &&
                            m.Test.Type != TestType.BarcodeOnly &&
                            m.Test.Type != TestType.Headline)
                    .ToList();

            e.AddDataSource(Resources.SubResultWorksheetByTestDS, ApplyDomainRestrinctions(m2Ms));
        }

        public override IEnumerable<M2MOrderTest> FilterReportDataGeneric(IEnumerable<M2MOrderTest> items)
        {
            // The data is returned unchanged, so all selection happens in ConfigureForGeneric.
            return items;
        }

        public override void Dispose()
        {
            if (Context != null)
            {
                Context.Dispose();
                // Setting Context to null makes a second Dispose call skip disposing it again.
                Context = null;
            }
            base.Dispose();
        }
    }
}
