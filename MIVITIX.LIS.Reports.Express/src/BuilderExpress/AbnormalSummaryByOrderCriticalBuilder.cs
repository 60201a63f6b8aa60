/*
 * Acts as the critical counterpart of AbnormalSummaryByOrderBuilder. The supplied orders go to
 * AbnormalResultManager with its third argument true. The results become the data source, and the
 * same screen and fax layouts are returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.ViewModels;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class AbnormalSummaryByOrderCriticalBuilder : ReportBuilderExpress<Order>
    {
        public AbnormalSummaryByOrderCriticalBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Only AbnormalSummary and AbnormalSummaryReportCritical pass. AbnormalSummaryFax,
            // which the non-critical order builder accepts, throws here.
            if (type != ReportTypeEnum.AbnormalSummary && type != ReportTypeEnum.AbnormalSummaryReportCritical)
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<Order> items)
        {
            // The value is true for AbnormalSummary and false for AbnormalSummaryReportCritical,
            // the only other accepted type.
            AddParameter(Aoe.StringLookup.GetString(10030), this.Type == ReportTypeEnum.AbnormalSummary);

            // The true third argument is what separates this result query from the non-critical
            // order builder.
            var op = new AbnormalResultManager(items, Settings, true);
            List<AbnormalResultViewModel> result = op.GetResults().ToList();

            AddDataSource(result);
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new AbnormalSummary();
        }

        /// <summary>
        /// Returns the same fax layout as the other abnormal summary builders.
        /// </summary>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new AbnormalSummaryFax();
        }

    }
}
