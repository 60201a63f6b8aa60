/*
 * Builds the data for a laboratory result report from a list of order ids. It copies five client
 * setting values into report parameters, loads the orders whose Id is in the list, and passes them
 * with the context and settings to LaboratoryResultManager. The manager's rows become the ORDER
 * data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    public class LaboratoryResultDefaultByIdBuilder : ReportBuilderExpress<int>
    {
        public LaboratoryResultDefaultByIdBuilder(MIVITIX.Core.Shared.Enums.ReportTypeEnum type,
            MIVITIX.Core.Shared.Enums.ReportFormat format)
            : base(type, format)
        {
            // The base constructor runs first; any report type other than the two laboratory
            // result types then throws InvalidOperationException.
            if (type != MIVITIX.Core.Shared.Enums.ReportTypeEnum.LaboratoryResults
                && type != MIVITIX.Core.Shared.Enums.ReportTypeEnum.LaboratoryResultsDefault) throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<int> items)
        {
            AddParameter(ClientSettings.ClientName, Settings.GetValue(key: ClientSettings.ClientName));
            AddParameter(ClientSettings.LogoPath, Settings.GetValue(key: ClientSettings.LogoPath));

            AddParameter(ClientSettings.CopyRightOwner, Settings.GetValue(key: ClientSettings.CopyRightOwner));

            AddParameter(ClientSettings.ShowMedicaidExpress, Settings.GetValue(key: ClientSettings.ShowMedicaidExpress));

            AddParameter(ClientSettings.TaskResultLine, Settings.GetValue(key: ClientSettings.TaskResultLine));

            var orders = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetAll(false);

            // Where keeps each order once, however often its id repeats in items; ids with no
            // matching order are skipped, and an empty id list hands the manager an empty order
            // list.
            var results = new LaboratoryResultManager(orders.Where(s => items.Contains(s.Id)).ToList(), context,
                Settings).ToList();

            AddDataSource(ReportBuilderExpress.ORDER, results);
        }
    }
}
