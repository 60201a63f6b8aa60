using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Order volume by profile: one row per order. The rows handed to ConfigureFor are the report's data source as given.
    /// </summary>
    public class OrderVolume2ReportBuilder : ReportBuilder<Order>
    {
        public OrderVolume2ReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
        }
    }
}
