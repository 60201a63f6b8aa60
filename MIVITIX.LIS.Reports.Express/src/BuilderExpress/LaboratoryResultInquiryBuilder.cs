/*
 * Builds laboratory result report data from one inquiry config carrying test ids. It requires
 * exactly one config and loads the M2MOrderTest rows whose Id is in its TestIds. It then follows
 * the by-test path: distinct orders give physician mapping data, LaboratoryResultBuilder3 receives
 * the tests and mapping, and LaboratoryResultBuilder2 combines physician orders with that manager.
 * The sorted results become the ORDER data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.ReportConfig;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class
        LaboratoryResultInquiryBuilder : ReportBuilderExpress<InquiryTestReportConfig>
    {
        public LaboratoryResultInquiryBuilder(MIVITIX.Core.Shared.Enums.ReportTypeEnum type,
            MIVITIX.Core.Shared.Enums.ReportFormat format)
              : base(type, format)
        {
            if (type != MIVITIX.Core.Shared.Enums.ReportTypeEnum.LaboratoryResults
                && type != MIVITIX.Core.Shared.Enums.ReportTypeEnum.LaboratoryResultsDefault) throw new InvalidOperationException();

            this.unitOfWork = base.context;
        }

        protected override void ConfigureForGeneric(IList<InquiryTestReportConfig> items)
        {
            AddParameter(ClientSettings.ClientName, Settings.GetValue(key: ClientSettings.ClientName));
            AddParameter(ClientSettings.LogoPath, Settings.GetValue(key: ClientSettings.LogoPath));

            AddParameter(ClientSettings.CopyRightOwner, Settings.GetValue(key: ClientSettings.CopyRightOwner));

            AddParameter(ClientSettings.ShowMedicaidExpress, Settings.GetValue(key: ClientSettings.ShowMedicaidExpress));

            AddParameter(ClientSettings.TaskResultLine, Settings.GetValue(key: ClientSettings.TaskResultLine));

            // Single throws InvalidOperationException when items is empty or holds more than one
            // config.
            var testIds = items.Single().TestIds;
            // ToList materializes the matching tests once, so the grouping and the manager share
            // one list; ids with no matching test are dropped.
            var orderTests = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>()
                .GetAll(false).Where(s => testIds.Contains(s.Id)).ToList();

            // Each order appears once however many of its tests matched; the query is lazy and is
            // re-evaluated on each enumeration.
            var orders = orderTests.GroupBy(t => t.Order).Select(s => s.Key);
            var mappingData = ReportHelpers.BuildPhysicianGroups(orders);

            var manager = new LaboratoryResultBuilder3(orderTests, context, Settings,
                mappingData);

            // Physician orders and laboratory regions are both added before GetSortedResults reads
            // the builder.
            var builder = new LaboratoryResultBuilder2();
            builder.WithPhysicianOrders(context, orders, mappingData);
            builder.WithLaboratoryRegions(manager);
            var results = builder.GetSortedResults();

            AddDataSource(ReportBuilderExpress.ORDER, results);
        }
    }
}
