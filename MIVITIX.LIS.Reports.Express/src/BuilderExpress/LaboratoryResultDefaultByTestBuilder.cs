/*
 * Builds laboratory result report data from a list of M2MOrderTest links. After setting the same
 * five client parameters, it takes the distinct orders of those tests and builds physician mapping
 * data from them. The tests, context, settings and mapping go to LaboratoryResultBuilder3.
 * LaboratoryResultBuilder2 then takes the physician orders and that manager, and its sorted
 * results become the ORDER data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aoe;
using MIVITIX.LIS.Reports.Express.DataExpress;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class LaboratoryResultDefaultByTestBuilder : ReportBuilderExpress<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>
    {
        public LaboratoryResultDefaultByTestBuilder(MIVITIX.Core.Shared.Enums.ReportTypeEnum type,
            MIVITIX.Core.Shared.Enums.ReportFormat format)
            : base(type, format)
        {
            if (type != MIVITIX.Core.Shared.Enums.ReportTypeEnum.LaboratoryResults
                && type != MIVITIX.Core.Shared.Enums.ReportTypeEnum.LaboratoryResultsDefault) throw new InvalidOperationException();
            // unitOfWork holds the same context object that the base exposes.
            this.unitOfWork = base.context;
        }

        protected override void ConfigureForGeneric(IList<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest> items)
        {
            AddParameter(ClientSettings.ClientName, Settings.GetValue(key: ClientSettings.ClientName));
            AddParameter(ClientSettings.LogoPath, Settings.GetValue(key: ClientSettings.LogoPath));

            AddParameter(ClientSettings.CopyRightOwner, Settings.GetValue(key: ClientSettings.CopyRightOwner));

            AddParameter(ClientSettings.ShowMedicaidExpress, Settings.GetValue(key: ClientSettings.ShowMedicaidExpress));

            AddParameter(ClientSettings.TaskResultLine, Settings.GetValue(key: ClientSettings.TaskResultLine));

            // Grouping on t.Order yields each order once even when several tests share it; the
            // query is lazy, so it is re-evaluated each time BuildPhysicianGroups or
            // WithPhysicianOrders enumerates it.
            var orders = items.GroupBy(t => t.Order).Select(s => s.Key);
            var mappingData = ReportHelpers.BuildPhysicianGroups(orders);

            var manager = new LaboratoryResultBuilder3(items, context, Settings,
              mappingData);

            var builder = new LaboratoryResultBuilder2();
            // Both With calls feed the builder before GetSortedResults reads it, and both use the
            // same mappingData instance.
            builder.WithPhysicianOrders(context, orders, mappingData);
            builder.WithLaboratoryRegions(manager);
            var results = builder.GetSortedResults();

            AddDataSource(ReportBuilderExpress.ORDER, results);
        }
    }
}
