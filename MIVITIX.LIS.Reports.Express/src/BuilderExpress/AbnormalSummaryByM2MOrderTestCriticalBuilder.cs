/*
 * Follows the same flow as the non-critical M2MOrderTest builder: type check, parameter,
 * AbnormalResultManager over the given tests, data source, then screen or fax layout. It differs
 * in two ways: the manager is built with its third argument set to true, and
 * AbnormalSummaryReportCritical replaces AbnormalSummaryReport among the accepted types.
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
    public class AbnormalSummaryByM2MOrderTestCriticalBuilder : ReportBuilderExpress<M2MOrderTest>
    {
       
        public AbnormalSummaryByM2MOrderTestCriticalBuilder(ReportTypeEnum type, ReportFormat format) :
            base(type, format)
        {
            // AbnormalSummary, AbnormalSummaryFax and AbnormalSummaryReportCritical are accepted;
            // AbnormalSummaryReport is not and throws.
            if (type != ReportTypeEnum.AbnormalSummary && type != ReportTypeEnum.AbnormalSummaryFax && type != ReportTypeEnum.AbnormalSummaryReportCritical)
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<M2MOrderTest> items)
        {
            // The value is true only for AbnormalSummary and false for the fax and critical report
            // types.
            AddParameter(Aoe.StringLookup.GetString(10030), this.Type == ReportTypeEnum.AbnormalSummary);

            // The true third argument is the only difference from the result query in
            // AbnormalSummaryByM2MOrderTestBuilder.
            var op = new AbnormalResultManager(items, Settings, true);
            List<AbnormalResultViewModel> abnormalResalts = op.GetResults().ToList();

            AddDataSource(abnormalResalts);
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
