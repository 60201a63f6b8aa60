/*
 * Produces the abnormal summary report from Order entities supplied by the caller. The constructor
 * restricts the report type. ConfigureForGeneric runs the orders through AbnormalResultManager
 * with its third argument false and binds the materialized list. GetReport or GetReportFaxVersion
 * then supplies the screen or fax layout.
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
    public class AbnormalSummaryByOrderBuilder : ReportBuilderExpress<Order>
    {
        public AbnormalSummaryByOrderBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Accepts AbnormalSummary, AbnormalSummaryFax and AbnormalSummaryReport; any other
            // type throws InvalidOperationException.
            if (type != ReportTypeEnum.AbnormalSummary && type != ReportTypeEnum.AbnormalSummaryFax && type != ReportTypeEnum.AbnormalSummaryReport)
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<Order> items)
        {
            // True only for AbnormalSummary; AbnormalSummaryFax and AbnormalSummaryReport get
            // false.
            AddParameter(Aoe.StringLookup.GetString(10030), this.Type == ReportTypeEnum.AbnormalSummary);

            // The orders reach the manager as given, with no reload from the context.
            var op = new AbnormalResultManager(items, Settings, false);
            List<AbnormalResultViewModel> result = op.GetResults().ToList();

            AddDataSource(result);
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new AbnormalSummary();
        }

        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new AbnormalSummaryFax();
        }

    }
}
