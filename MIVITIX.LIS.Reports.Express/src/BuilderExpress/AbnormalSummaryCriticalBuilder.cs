/*
 * Produces the abnormal summary report for order ids, using the critical form of the result query.
 * It loads the orders whose Id is in the list from the shared context. It passes them to
 * AbnormalResultManager with its third argument true and binds the materialized results. The
 * screen and fax layouts match the other abnormal summary builders.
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
    public class AbnormalSummaryCriticalBuilder : ReportBuilderExpress<int>
    {
       
        public AbnormalSummaryCriticalBuilder(ReportTypeEnum type, ReportFormat format) :
            base(type, format)
        {
            // Only AbnormalSummary and AbnormalSummaryReportCritical pass; every other type,
            // AbnormalSummaryFax included, throws InvalidOperationException.
            if (type != ReportTypeEnum.AbnormalSummary && type != ReportTypeEnum.AbnormalSummaryReportCritical)
            {
                throw new InvalidOperationException();
            }
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            // True for AbnormalSummary and false for AbnormalSummaryReportCritical.
            AddParameter(Aoe.StringLookup.GetString(10030), this.Type == ReportTypeEnum.AbnormalSummary);
            
            // Ids without a matching order are skipped and repeated ids give one order; the true
            // third argument is the only difference from AbnormalSummaryBuilder.
            List<AbnormalResultViewModel> abnormalResalts =
                new AbnormalResultManager(
                    context.GetRepository<Order>().GetAll(false).Where(e => items.Contains(e.Id)).ToList(), Settings, true)
                    .GetResults().ToList();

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
