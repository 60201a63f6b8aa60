using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    /// <summary>
    /// Advance beneficiary notice by order: one row per order. The rows handed to ConfigureFor are the report's data source as given.
    /// </summary>
    public class AbnReportBuilder : ReportBuilder<Order>
    {
        public AbnReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
        }
    }
}
