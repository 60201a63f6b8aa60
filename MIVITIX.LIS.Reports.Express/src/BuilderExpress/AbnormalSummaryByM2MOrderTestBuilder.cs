/*
 * Produces the abnormal summary report from M2MOrderTest items the caller already holds, instead
 * of loading orders by id. After the constructor checks the report type, ConfigureForGeneric
 * passes the items straight to AbnormalResultManager with its third argument false. It binds the
 * materialized results as the data source. The two layout methods return the screen and fax report
 * classes.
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
    public class AbnormalSummaryByM2MOrderTestBuilder : ReportBuilderExpress<M2MOrderTest>
    {
       
        public AbnormalSummaryByM2MOrderTestBuilder(ReportTypeEnum type, ReportFormat format) :
            base(type, format)
        {
            // Accepts AbnormalSummary, AbnormalSummaryFax and AbnormalSummaryReport; any other
            // type throws InvalidOperationException.
            if (type != ReportTypeEnum.AbnormalSummary && type != ReportTypeEnum.AbnormalSummaryFax && type != ReportTypeEnum.AbnormalSummaryReport)
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<M2MOrderTest> items)
        {
            // True only when Type is AbnormalSummary; the fax and report types set it to false.
            AddParameter(Aoe.StringLookup.GetString(10030), this.Type == ReportTypeEnum.AbnormalSummary);

            // No repository lookup happens here; the given tests are used exactly as passed in.
            var op = new AbnormalResultManager(items, Settings, false);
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
