/*
 * Builds the standing-order log details report. It loads the orders whose Id is in the given list
 * and wraps them in a StandingOrderManager. The manager's flat List output is bound as the data.
 * Printing uses StandingOrderLogDetails, or StandingOrderLogDetailsFax for fax.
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
    public class StandingOrderLogDetailsBuilder : ReportBuilderExpress<int>
    {
        public StandingOrderLogDetailsBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Same three shared standing-order types as the other log builders, but the fourth
            // accepted type is StandingOrderLogReportDetails; anything else throws.
            if (type != ReportTypeEnum.StandingOrderLog_Summary && type != ReportTypeEnum.StandingOrderLog_ByPatient && type != ReportTypeEnum.StandingOrderLog_Details
                && type != ReportTypeEnum.StandingOrderLogReportDetails)
                throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            // Orders are matched by Id membership, so ids without an order drop out and duplicates
            // add nothing; an empty list yields an empty report.
            var standingOrders =
                context.GetRepository<StandingOrder>().GetAll().Where(s => items.Contains(s.Id))
                    .ToList();

            var dataSource = new StandingOrderManager(standingOrders);
            // Uses the flat List rather than ListByGroup.
            AddDataSource(dataSource.List());
        }

        protected override XtraReport GetReport()
        {
            return new DefinitionsExpress.StandingOrderLogDetails();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new StandingOrderLogDetailsFax();

        }
    }
}
