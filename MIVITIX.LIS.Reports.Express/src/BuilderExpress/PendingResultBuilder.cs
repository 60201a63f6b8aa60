using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DataExpress;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>The pending results (the locator's PendingResultReport): one row per order from PendingResultManager.</summary>
    public class PendingResultBuilder : ReportBuilderExpress<Order>
    {
        public PendingResultBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
        }

        protected override void ConfigureForGeneric(IList<Order> items) => AddDataSource(new PendingResultManager(items).ToList());
    }
}
