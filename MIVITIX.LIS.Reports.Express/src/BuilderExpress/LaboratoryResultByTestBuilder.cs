/*
 * Builds the laboratory results report by test from order-test links, for either the
 * LaboratoryResultByTest or the LaboratoryResultsVersionTwo type; any other type throws at
 * construction. The links are reduced to distinct orders, and a physician grouping is built from
 * them once. That same grouping is given to both LaboratoryResultBuilder3 and the physician-order
 * step of LaboratoryResultBuilder2. The normal version renders LaboratoryResults and the fax
 * version renders LaboratoryResultsFax.
 */
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.ViewModels;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class LaboratoryResultByTestBuilder : ReportBuilderExpress<M2MOrderTest>
    {
        public LaboratoryResultByTestBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            if (type != ReportTypeEnum.LaboratoryResultByTest && type != ReportTypeEnum.LaboratoryResultsVersionTwo)
            {
                throw new System.InvalidOperationException();
            }
            unitOfWork = context;
        }

        protected override void ConfigureForGeneric(IList<M2MOrderTest> items)
        {
            AddParameter("LogoUrl", Settings.GetValue("LogoUrl"));
            var logoUrl = AddParameter("UrlAssemblies", Settings.GetValue("UrlAssemblies"));
            var coreUrl = AddParameter("CoreUrl", Settings.GetValue("CoreUrl"));
            AddParameter("ReportType", Settings.GetValue("ReportType"));
            var imagePath = AddParameter("ImagePath", Settings.GetValue("ImagePath"));
            // orders is a lazy query, so BuildPhysicianGroups and WithPhysicianOrders each
            // enumerate the grouping again.
            IEnumerable<Order> orders = items.GroupBy(x => x.Order).Select(x => x.Key);

            Dictionary<int, Dictionary<int, PhysicianOrderDTO>> physician = ReportHelpers.BuildPhysicianGroups(orders);
            LaboratoryResultBuilder3 reportData = new LaboratoryResultBuilder3(items, context, Settings, physician);
            LaboratoryResultBuilder2 dataSource = new LaboratoryResultBuilder2();
            // The builders returned by the two With calls are not used. The rows are read from
            // dataSource itself, so both calls come before GetSortedResults.
            IReportDataBuilder dataSource2 = dataSource.WithPhysicianOrders(context, orders, physician);
            IReportDataBuilder dataSource3 = dataSource.WithLaboratoryRegions(reportData);
            IList reportDataSource = dataSource.GetSortedResults();
            var reportDataSource1 = AddDataSource("DataSource", reportDataSource);
        }
        
        protected override XtraReport GetReport()
        {
            return new LaboratoryResults();
        }
        protected override XtraReport GetReportFaxVersion()
        {
            return new LaboratoryResultsFax();
        }
    }
}
