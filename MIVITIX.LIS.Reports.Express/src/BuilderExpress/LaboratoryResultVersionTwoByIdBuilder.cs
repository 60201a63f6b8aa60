/*
 * Builds the second version of the laboratory results report for a list of order ids. Connection
 * settings become parameters, the matching orders go through LaboratoryResultManager, and its rows
 * are bound as the Orders data source. Only the regular layout differs from the first version:
 * LaboratoryResults2 is used, while fax output still uses LaboratoryResultsFax.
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
    public class LaboratoryResultVersionTwoByIdBuilder : ReportBuilderExpress<int>
    {
        public LaboratoryResultVersionTwoByIdBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Only the V2 by-id report type is accepted; any other type fails at construction.
            if (type != ReportTypeEnum.LaboratoryResultByIdV2)
                throw new InvalidOperationException();
        }
        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ReportParamKeys.ReportAddress, Settings.GetValue(ReportParamKeys.ReportAddress));
            AddParameter(ReportParamKeys.ReportUsername, Settings.GetValue(ReportParamKeys.ReportUsername));
            AddParameter(ReportParamKeys.ReportPassword, Settings.GetValue(ReportParamKeys.ReportPassword));
            AddParameter(ReportParamKeys.ReportDomain, Settings.GetValue(ReportParamKeys.ReportDomain));
            AddParameter(ReportParamKeys.UseWindowsAuthentication, Settings.GetValue(ReportParamKeys.UseWindowsAuthentication));

            // Orders come back in repository order, and ids with no matching order are silently
            // left out.
            var o = context.GetRepository<Order>().GetAll().Where(x => items.Contains(x.Id)).ToList();
            var item = new LaboratoryResultManager(o, context, Settings).ToList();
            AddDataSource(ReportParamKeys.Orders, item);
        }

        protected override XtraReport GetReport()
        {
            return new LaboratoryResults2();
        }

        /// <summary>
        /// There is no separate V2 fax layout, so fax output matches the first version's.
        /// </summary>
        protected override XtraReport GetReportFaxVersion()
        {
            return new LaboratoryResultsFax();
        }
    }
}
