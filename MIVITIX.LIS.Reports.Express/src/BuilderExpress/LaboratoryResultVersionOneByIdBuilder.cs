/*
 * Builds the first version of the laboratory results report for a list of order ids. After the
 * connection settings are copied into parameters, the matching orders are loaded, and
 * LaboratoryResultManager turns them into result rows bound as the Orders data source. The layout
 * is LaboratoryResults, or LaboratoryResultsFax for the fax variant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Configuration;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class LaboratoryResultVersionOneByIdBuilder : ReportBuilderExpress<int>
    {
        public LaboratoryResultVersionOneByIdBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Any report type other than the by-id type is rejected when the builder is
            // constructed.
            if (type != ReportTypeEnum.LaboratoryResultById)
                throw new InvalidOperationException();
        }
        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ReportParamKeys.ReportAddress, Settings.GetValue(ReportParamKeys.ReportAddress));
            AddParameter(ReportParamKeys.ReportUsername, Settings.GetValue(ReportParamKeys.ReportUsername));
            AddParameter(ReportParamKeys.ReportPassword, Settings.GetValue(ReportParamKeys.ReportPassword));
            AddParameter(ReportParamKeys.ReportDomain, Settings.GetValue(ReportParamKeys.ReportDomain));
            AddParameter(ReportParamKeys.UseWindowsAuthentication, Settings.GetValue(ReportParamKeys.UseWindowsAuthentication));
            // Ids with no matching order are dropped, and an empty id list gives an empty data
            // source.
            var o = context.GetRepository<Order>().GetAll().Where(x => items.Contains(x.Id)).ToList();
            var item = new LaboratoryResultManager(o, context, Settings).ToList();
            AddDataSource(ReportParamKeys.Orders, item);
        } 

        protected override XtraReport GetReport()
        {
            return new LaboratoryResults();
        }

        /// <summary>
        /// This fax layout is also the one the second-version builder returns.
        /// </summary>
        protected override XtraReport GetReportFaxVersion()
        {
            return new LaboratoryResultsFax();
        }
    }
}
