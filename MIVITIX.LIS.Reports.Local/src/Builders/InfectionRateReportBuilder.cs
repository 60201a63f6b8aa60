/*
 * Builds an infection-rate data source from orders: positive microbiology tests are counted per
 * client and order month, then matched to summed monthly census figures from active epidemiology
 * records. The joined rows are registered under the name "InfectionRate"; Dispose releases the
 * shared unit of work before the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class InfectionRateReportBuilder : ReportBuilder<Order>
    {
        public InfectionRateReportBuilder(IReportProxy report, ReportFormat format)
            : base(report, ReportTypeEnum.InfectionRates, format)
        {
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // Cancelled tests are dropped before filtering, so only live Micro tests flagged "+"
            // count; each group of client, month and year yields one row with its positive count.
            var orders =
                from t in items.SelectMany(o => o.Tests).Where(x => !x.Cancelled).ToList()
                where t.Test.Type == TestType.Micro && t.MicroFlag == "+"
                group t by new
                {
                    clientid = t.Order.ClientId(),
                    clientname = t.Order.ClientName(),
                    t.Order.OrderDate.Month,
                    t.Order.OrderDate.Year
                }
                    into oo
                    select new
                    {
                        oo.Key.clientid,
                        oo.Key.clientname,
                        oo.Key.Month,
                        oo.Key.Year,
                        Infections =  oo.Count()
                    };

            // Several active records for the same client and month are added together, so two
            // records of 40 and 60 give a census of 100.
            var census =
                from e in Context.GetRepository<Epidemiology>().GetActives()
                group e by new {e.ClientId, e.Month, e.Year}
                    into ee
                    select new {ee.Key.ClientId, ee.Key.Month, ee.Key.Year, Census = ee.Sum(x => x.MonthlyAverageCensus)};
            // The cast makes both key types match for equality. The group join with DefaultIfEmpty
            // keeps every infection row: a month with no census match gets Census 0, not a dropped
            // row.
            var results = from o in orders.ToList()
                join cen in census.ToList()
                on new { cid = (int?)o.clientid, m = o.Month, y = o.Year } equals new { cid = cen.ClientId, m = cen.Month, y = cen.Year } into pg
                from i in pg.DefaultIfEmpty()
                select new
                { o.clientid, o.clientname, o.Month, o.Year, o.Infections, Census = i != null ? i.Census : 0 };


                AddDataSource("InfectionRate", results.ToList());
        }

        public override void Dispose()
        {
            if (Context != null)
            {
                Context.Dispose();
                // Nulling the field makes a second Dispose call skip the inner dispose.
                Context = null;
            }
            base.Dispose();
        }
    }
}
