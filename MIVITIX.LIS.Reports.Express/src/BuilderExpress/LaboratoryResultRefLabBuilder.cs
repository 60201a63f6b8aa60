/*
 * Builds the reference-lab result report from a list of order ids. Connection settings are copied
 * into parameters, and the matching orders are loaded and wrapped in LaboratoryResultManager. The
 * manager's reference-lab data supplies the name, phone and fax parameters, and its result rows
 * become the Orders data source. The regular and fax variants use the same layout.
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
    public class LaboratoryResultRefLabBuilder : ReportBuilderExpress<int>
    {
        public LaboratoryResultRefLabBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            if (type != ReportTypeEnum.LaboratoryResultRefLab)
                throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ReportParamKeys.ReportAddress, Settings.GetValue(ReportParamKeys.ReportAddress));
            AddParameter(ReportParamKeys.ReportUsername, Settings.GetValue(ReportParamKeys.ReportUsername));
            AddParameter(ReportParamKeys.ReportPassword, Settings.GetValue(ReportParamKeys.ReportPassword));
            AddParameter(ReportParamKeys.ReportDomain, Settings.GetValue(ReportParamKeys.ReportDomain));
            AddParameter(ReportParamKeys.UseWindowsAuthentication, Settings.GetValue(ReportParamKeys.UseWindowsAuthentication));

            // Ids with no matching order are dropped, and the list follows the repository's order
            // rather than the order of items.
            var o = context.GetRepository<Order>().GetAll().Where(x => items.Contains(x.Id)).ToList();
            var builder = new LaboratoryResultManager(o, context, Settings);
            // The reference-lab values come from the same manager that later produces the result
            // rows.
            var listOfRefLab = builder.GetRefLabsData(context);
            SetRefLabValues(listOfRefLab);
            var item = builder.ToList();
            AddDataSource(ReportParamKeys.Orders, item);
        }

        /// <summary>
        /// Reads the list by position: index 0 is the name, 1 the phone and 2 the fax. A missing or
        /// null entry becomes an empty string, so a one-element list gives empty phone and fax
        /// values, yet all three parameters are still added.
        /// </summary>
        private void SetRefLabValues(List<string> list)
        {
            var name = list.ElementAtOrDefault(0) ?? string.Empty;
            var phone = list.ElementAtOrDefault(1) ?? string.Empty;
            var fax = list.ElementAtOrDefault(2) ?? string.Empty;
            AddParameter(ReportParamKeys.RefLabName, name);
            AddParameter(ReportParamKeys.RefLabPhone, phone);
            AddParameter(ReportParamKeys.RefLabFax, fax);
        }

        protected override XtraReport GetReport()
        {
            return new LaboratoryResultsRefLab();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            return new LaboratoryResultsRefLab();
        }
    }
}
