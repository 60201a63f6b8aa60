/*
 * Builds a result worksheet report over orders. ConfigureForGeneric gathers non-cancelled tests
 * that still lack a valid run, leaving out antibiotic, bacteria and fungus types, as the main data
 * source, and registers a sub-report callback that queries the stored unit of work.
 * FilterReportDataGeneric keeps orders with at least one such test, and Dispose releases the unit
 * of work.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class ResultWorksheetReportBuilder : ReportBuilder<Order>
    {
        public ResultWorksheetReportBuilder(IReportProxy report, ReportFormat format) : base(report, ReportTypeEnum.ResultWorksheet, format)
        {
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            _context = context;

            var orderTests = ApplyDomainRestrinctions(items.SelectMany(order => order.Tests)
                .Where(m => !m.Cancelled)
                .Where(m => {
                    switch (m.Test.Type)
                    {
                        case TestType.Antibiotic:
                        case TestType.Bacteria:
                        case TestType.Fungus:
                            return false;
                        default:
                            // A test counts as pending only while it has no valid run.
                            return m.ValidRun is null;
                    }
                }).AsEnumerable())
                .Select(m => new ViewOrderTest(m)).ToList();

            AddSubReport(21788.ToSpanish());
            AddDataSource(orderTests);
            _ = AddSubreportProcessing((a, e) =>
            {
                // Parameter 0 is the order id; if it is absent or not numeric, no data source is
                // added.
                if (e.ParametersCount <= 0 || !int.TryParse(e.GetParameterValue(0, 0), out int wsId))
                    return;

                var m2mOrderTests = _context.GetRepository<M2MOrderTest>().GetActives()
                    .Where(m2mOrderTest => m2mOrderTest.OrderId == wsId && m2mOrderTest.Test.Type != TestType.Bacteria && m2mOrderTest.Test.Type != TestType.Fungus && m2mOrderTest.Test.Type != TestType.Antibiotic).AsEnumerable();

                // A failed parse leaves pdwsId at 0, which the filter below maps to null.
                int.TryParse(e.GetParameterValue(1, 0), out int pdwsId);

                // Example: pdwsId 5 keeps active tests of that order with an empty result and
                // WorksheetId 5, while pdwsId 0 keeps those with no worksheet.
                var aux = m2mOrderTests.Where(m2m =>
                        string.IsNullOrEmpty(m2m.GetResult())
                        && (m2m.Test.WorksheetId == (pdwsId != 0 ? pdwsId : null)) && m2m.Test.Type != TestType.Bacteria && m2m.Test.Type != TestType.Fungus).ToList();

                e.AddDataSource("PdWorksheet", ApplyDomainRestrinctions(aux));
            });
        }

        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            // Uses the same test rule as ConfigureForGeneric, so every kept order yields rows
            // there.
            return items.Where(order => order.NotCancelledTests().Any(m => {
                switch (m.Test.Type)
                {
                    case TestType.Antibiotic:
                    case TestType.Bacteria:
                    case TestType.Fungus:
                        return false;
                    default:
                        return m.ValidRun is null;
                }
            }));
        }

        /// <summary>
        /// Kept because the sub-report callback runs after ConfigureForGeneric returns.
        /// </summary>
        private IUnitOfWork _context;

        public override void Dispose()
        {
            // Null-conditional, so Dispose works even if ConfigureForGeneric never ran.
            _context?.Dispose();
            _context = null;
            base.Dispose();
        }
    }
}
