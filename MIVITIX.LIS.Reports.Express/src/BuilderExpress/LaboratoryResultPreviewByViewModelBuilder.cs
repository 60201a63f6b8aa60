/*
 * Builds the data for the laboratory result preview from view-model items. The configured
 * report-server connection values become report parameters, and the items' order ids select orders
 * from the unit of work. LaboratoryResultReport then turns those orders, together with the
 * original items, into ordered rows that are bound as the Orders data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Configuration;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class LaboratoryResultPreviewByViewModelBuilder : ReportBuilderExpress<IPreviewResultConfig>
    {
        public LaboratoryResultPreviewByViewModelBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Only the two preview report types are accepted. Any other type fails when the
            // builder is constructed rather than later, when the data is built.
            if (type != ReportTypeEnum.LaboratoryResultPreviewByViewModel && type != ReportTypeEnum.LaboratoryResultsDefault)
                throw new InvalidOperationException();
            unitOfWork = context;
        }

        protected override void ConfigureForGeneric(IList<IPreviewResultConfig> items)
        {
            AddParameter(ReportParamKeys.ReportAddress, Settings.GetValue(ReportParamKeys.ReportAddress));
            AddParameter(ReportParamKeys.ReportUsername, Settings.GetValue(ReportParamKeys.ReportUsername));
            AddParameter(ReportParamKeys.ReportPassword, Settings.GetValue(ReportParamKeys.ReportPassword));
            AddParameter(ReportParamKeys.ReportDomain, Settings.GetValue(ReportParamKeys.ReportDomain));
            AddParameter(ReportParamKeys.UseWindowsAuthentication, Settings.GetValue(ReportParamKeys.UseWindowsAuthentication));
            // Duplicate ids do no harm because they are only used in a Contains test. An empty
            // item list yields no orders.
            var orderIds = items.Select(x => x.OrderId).ToArray();

            var orders = context.GetRepository<Order>().GetAll().Where(order => orderIds.Contains(order.Id)).ToList();

            // Ids with no matching order are absent from orders, while items still holds every
            // entry, and both lists are passed to the report.
            var report = new LaboratoryResultReport(orders, items, context, Settings);
            AddDataSource(ReportParamKeys.Orders, report.GetOrderedResults());
        }

        
    }
}
