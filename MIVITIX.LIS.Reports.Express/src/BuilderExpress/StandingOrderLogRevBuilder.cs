/*
 * Builds the revised standing-order log. It selects StandingOrder entities by the given ids and
 * passes them through a StandingOrderManager. The manager's flat List is bound as data. Printing
 * uses the StandingOrderLogRev layout, or StandingOrderLogRevFax for fax.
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
    public class StandingOrderLogRevBuilder : ReportBuilderExpress<int>
    {
        public StandingOrderLogRevBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Besides the three shared standing-order types, only StandingOrderLogReportRev is
            // accepted; other types throw.
            if (type != ReportTypeEnum.StandingOrderLog_Summary && type != ReportTypeEnum.StandingOrderLog_ByPatient && type != ReportTypeEnum.StandingOrderLog_Details
                && type != ReportTypeEnum.StandingOrderLogReportRev)
                throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            // Missing ids are silently skipped and repeated ids do not duplicate orders, since
            // each order is tested once against the id list.
            var standingOrders = context.GetRepository<StandingOrder>().GetAll().Where(s => items.Contains(s.Id)).ToList();
            var dataSource = new StandingOrderManager(standingOrders);
            AddDataSource(dataSource.List());
        }

        protected override XtraReport GetReport()
        {
            return new DefinitionsExpress.StandingOrderLogRev();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new StandingOrderLogRevFax();
        }
    }
}
