/*
 * Produces the abnormal summary report for a set of order ids. The constructor limits the builder
 * to three report types. ConfigureForGeneric loads the matching orders from the shared context and
 * hands them to AbnormalResultManager with its third argument false. It then binds the resulting
 * view models, and GetReport or GetReportFaxVersion picks the screen or fax layout.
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
    public class AbnormalSummaryBuilder : ReportBuilderExpress<int>
    {
       
        public AbnormalSummaryBuilder(ReportTypeEnum type, ReportFormat format) :
            base(type, format)
        {
            // AbnormalSummary, AbnormalSummaryFax and AbnormalSummaryReport pass; any other type
            // throws InvalidOperationException.
            if (type != ReportTypeEnum.AbnormalSummary && type != ReportTypeEnum.AbnormalSummaryFax && type != ReportTypeEnum.AbnormalSummaryReport)
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            // The parameter value is true only for AbnormalSummary, so AbnormalSummaryFax and
            // AbnormalSummaryReport both get false.
            AddParameter(Aoe.StringLookup.GetString(10030), this.Type == ReportTypeEnum.AbnormalSummary);

            // Orders are picked by Id membership in items: ids with no order are dropped, a
            // repeated id still yields one order, and an empty list yields no rows.
            List<AbnormalResultViewModel> abnormalResaultsList = new AbnormalResultManager(
                context.GetRepository<Order>().GetAll(false).Where(e => items.Contains(e.Id)).ToList(),
                Settings, false).GetResults().ToList();

            AddDataSource(abnormalResaultsList);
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
