/*
 * Builds the grouped standing-order log. The incoming ids select StandingOrder entities from the
 * repository. A StandingOrderManager wraps those orders, and its ListByGroup output becomes the
 * report data. Output uses the StandingOrderLog layout, or StandingOrderLogFax for fax.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.ReportConfig;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class StandingOrderLogBuilder : ReportBuilderExpress<int>
    {
        public StandingOrderLogBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Accepts the three shared standing-order log types plus StandingOrderLogReport; any
            // other type throws.
            if (type != ReportTypeEnum.StandingOrderLog_Summary && type != ReportTypeEnum.StandingOrderLog_ByPatient && type != ReportTypeEnum.StandingOrderLog_Details
                && type != ReportTypeEnum.StandingOrderLogReport)
                throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            // The filter runs over orders, so unknown ids are skipped, a repeated id still yields
            // its order once, and an empty id list gives no rows.
            var standingOrders =
                context.GetRepository<StandingOrder>().GetAll().Where(s => items.Contains(s.Id))
                    .ToList();

            var dataSource = new StandingOrderManager(standingOrders);
            // The grouped list, not the flat List output, feeds this layout.
            AddDataSource(dataSource.ListByGroup());
        }

        protected override XtraReport GetReport()
        {
            return new DefinitionsExpress.StandingOrderLog();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new StandingOrderLogFax();

        }
    }
}
